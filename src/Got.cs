/*
 * Destroys the assigned self object when a collider tagged "Player" enters this trigger.
 */
using UnityEngine;

public class Got : MonoBehaviour
{
    public GameObject self;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            Destroy(self);
        }
    }
}
