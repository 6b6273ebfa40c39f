using UnityEngine;

public class CandyGun : MonoBehaviour
{
    public GameObject bullet;
    public GameObject spawnPoint;
    private float Timer1 = 2;
    private float Timer2 = 6;
    private GameObject player;

    void Start()
    {
    }

    void FixedUpdate()
    {
        // Looks up the player by name every step; the gun aims its z rotation along the vector to
        // the player.
        player = GameObject.Find("SnowfallFrost");

        Timer1 -= Time.deltaTime;

        // Fires every second: the timer starts at 2 and resets to 2 when it drops below 1.
        if (Timer1 < 1)
        {
            Timer1 = 2;
            Instantiate(bullet, spawnPoint.transform.position, spawnPoint.transform.rotation);
        }

        Vector3 diff = player.transform.position - transform.position;
        float angle = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0, 0, angle);

        // Lives 5 seconds (6 down to below 1).
        Timer2 -= Time.deltaTime;

        if(Timer2 < 1)
        {
            Destroy(this.gameObject);
        }
    }
}
