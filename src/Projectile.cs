/*
 * Bullet aimed at the player's position when it spawns. It moves straight toward that point and is
 * destroyed on touching a collider tagged Walls, Player or Ground.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
    private Vector3 target;
    private GameObject player;
    public float speed;
    private float diff;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("SnowfallFrost");
        target = player.transform.position;

        diff = target.x - transform.position.x;

        // If the player is more than 3 units to the left, the target is pushed a further 10 to 19
        // units left and 2 to 4 down, because integer Random.Range excludes its max. For a bullet
        // at x 5 and a player at x 0, diff is -5, so the target x lands between -19 and -10.
        if (diff < -3)
        {
            target.x -= Random.Range(10, 20);
            target.y -= Random.Range(2, 5);
        }
    }


    void FixedUpdate()
    {
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Walls" || collision.tag == "Player" || collision.tag == "Ground")
        {
            Destroy(this.gameObject);
        }
    }
}
