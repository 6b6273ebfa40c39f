/*
 * Moves toward where the player stood at spawn for a random 6 to 14 seconds. It then rises 0.1 per
 * physics step and is scheduled for destruction about 3 seconds after the rise begins.
 */
using UnityEngine;

public class ToyProjectile : MonoBehaviour
{
    private Vector3 target;
    private GameObject player;
    public float speed;
    private float Timer;
    private bool attack;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("SnowfallFrost");
        target = player.transform.position;

        // Integer Random.Range(6, 15) gives whole seconds from 6 to 14.
        Timer = Random.Range(6, 15);
    }


    void FixedUpdate()
    {
        Timer -= Time.deltaTime;

        if (Timer < 0)
        {
            // attack is never cleared, so once the timer runs out the projectile keeps rising
            // until it is destroyed.
            attack = true;
        }

        if (!attack)
        {
            transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        }

        else
        {
            transform.Translate(0, 0.1f, 0);
            Destroy(this.gameObject, 3);
        }
    }
}
