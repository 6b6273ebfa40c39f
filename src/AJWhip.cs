/*
 * Whip hazard that appears at the player's x, at y = 3. It stretches its y scale by 0.015 on each
 * physics step until the scale passes 1, then waits about 2 seconds. After that it shrinks at the
 * same rate and destroys itself once the y scale drops below 0.
 */
using UnityEngine;

public class AJWhip : MonoBehaviour
{
    private GameObject player;
    private bool growing = true;
    private float Timer = 2;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("SnowfallFrost");
        Vector3 playerPosition = player.transform.position;
        playerPosition.y = 3;
        transform.position = playerPosition;
    }


    void FixedUpdate()
    {
        Vector3 whipScale = transform.localScale;

        if(growing == true)
        {
            whipScale.y += 0.015f;
            transform.localScale = whipScale;

            if (whipScale.y > 1)
            {
                growing = false;
            }
        }

        else
        {
            // Timer only counts down after growth has stopped, so the whip holds at full length
            // for about 2 seconds before it shrinks.
            Timer -= Time.deltaTime;

            if (Timer < 0)
            {
                whipScale.y -= 0.015f;
                transform.localScale = whipScale;

                if (whipScale.y < 0)
                {
                    Destroy(this.gameObject);
                }
            }
        }
    }
}
