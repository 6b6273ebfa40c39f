/*
 * Turret that looks up the object named "SnowfallFrost" on each physics step and turns about z to
 * point at it. It fires a bullet from spawnPoint on a timer and destroys itself when its life
 * timer runs out.
 */
using UnityEngine;

public class CandyGun : MonoBehaviour
{
    public GameObject bullet;
    public GameObject spawnPoint;
    private float FireTimer = 2;
    private float LifeTimer = 6;
    private GameObject player;

    void Start()
    {
    }

    void FixedUpdate()
    {
        player = GameObject.Find("SnowfallFrost");

        FireTimer -= Time.deltaTime;

        // FireTimer starts at 2, fires below 1 and resets to 2, so a shot comes about once per
        // second.
        if (FireTimer < 1)
        {
            FireTimer = 2;
            Instantiate(bullet, spawnPoint.transform.position, spawnPoint.transform.rotation);
        }

        Vector3 diff = player.transform.position - transform.position;
        // Atan2 gives the angle from the +x axis; a player straight above gives 90 degrees.
        float angle = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0, 0, angle);

        LifeTimer -= Time.deltaTime;

        // LifeTimer starts at 6 and the turret is removed below 1, so it lasts about 5 seconds.
        if(LifeTimer < 1)
        {
            Destroy(this.gameObject);
        }
    }
}
