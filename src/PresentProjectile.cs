/*
 * Present projectile that records the player's position when it spawns and moves toward that
 * point. After 5 seconds it sets the hitbox Animator's "explode" bool, shows explode2, hides the
 * present visual and destroys itself 0.3 seconds later.
 */
using UnityEngine;

public class PresentProjectile : MonoBehaviour
{
    private Vector3 target;
    private GameObject player;
    public float speed;
    public Animator hitbox;
    public GameObject present;
    public GameObject explode2;
    private float Timer = 5;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("SnowfallFrost");
        // The target is captured once, so the present flies to where the player was and does not
        // follow the player.
        target = player.transform.position;
    }


    void FixedUpdate()
    {
        Timer -= Time.deltaTime;

        if (Timer < 0)
        {
            hitbox.SetBool("explode", true);
            explode2.SetActive(true);
            present.SetActive(false);
            Destroy(this.gameObject, 0.3f);
        }

        // MoveTowards stops at the target, so a present that arrives early sits there until the
        // timer runs out.
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
    }
}
