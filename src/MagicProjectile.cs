/*
 * Moves 0.1 units per physics step along its local x axis: right for side "left", left for side
 * "right". It destroys itself on touching a collider tagged Walls, Player or Ground.
 */
using UnityEngine;

public class MagicProjectile : MonoBehaviour
{
    public float speed;
    public string side;

    void Start()
    {
    }

    void FixedUpdate()
    {
        // Any other side value leaves the projectile still; speed is not read in this class.
        switch (side)
        {
            case "left":
                transform.Translate(0.1f, 0, 0);
                break;

            case "right":
                transform.Translate(-0.1f, 0, 0);
                break;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Walls" || collision.tag == "Player" || collision.tag == "Ground")
        {
            Destroy(this.gameObject);
        }
    }
}
