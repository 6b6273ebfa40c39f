/*
 * Moves toward the player's position captured at spawn and is scheduled for destruction 2 seconds
 * after its first physics step.
 */
using UnityEngine;

public class RibbonProjectile : MonoBehaviour
{
    private Vector3 target;
    private GameObject player;
    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("SnowfallFrost");
        target = player.transform.position;
    }

    void FixedUpdate()
    {
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);

        Destroy(this.gameObject, 2);
    }
}
