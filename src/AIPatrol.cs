/*
 * Moves an enemy back and forth between two points 6 units left and right of where it starts,
 * flipping its sprite to face the way it moves. Once a collider tagged "Player" enters its
 * trigger, it chases the player instead. Start fixes the two patrol ends. FixedUpdate reads the
 * shared side and triggered fields on each physics step to choose between patrolling and chasing.
 * OnTriggerEnter2D sets triggered, turns the enemy red, raises speed to 4 and destroys the Sensor
 * object; nothing in this class turns triggered back off.
 */
using UnityEngine;

public class AIPatrol : MonoBehaviour
{
    public float speed;

    public GameObject player;
    public GameObject self;
    public GameObject Sensor;
    /// <summary>
    /// Holds "right" or "left"; any other string would make both switch statements in FixedUpdate
    /// do nothing, so the enemy would neither move while patrolling nor turn.
    /// </summary>
    private string side = "right";
    private bool triggered;
    private Vector3 LeftEnd;
    private Vector3 RightEnd;

    void Start()
    {
        LeftEnd = self.transform.position;
        RightEnd = self.transform.position;

        // For a start x of 2, LeftEnd.x becomes -4 and RightEnd.x becomes 8; y and z keep the
        // start values, so patrolling is purely horizontal.
        LeftEnd.x -= 6;
        RightEnd.x += 6;

    }


    void FixedUpdate()
    {
        Vector3 scale = self.transform.localScale;

        

        if (triggered == true)
        {
            // In chase mode the enemy moves straight toward the player's current position,
            // including in y; side only steers the facing.
            self.transform.position = Vector3.MoveTowards(self.transform.position, player.transform.position, speed * Time.deltaTime);

            switch (side)
            {
                case "right":
                    // Flipping relies on localScale.x being exactly 1.5 or -1.5; any other scale
                    // is never flipped.
                    if (scale.x == -1.5f)
                    {
                        scale.x *= -1;
                        self.transform.localScale = scale;
                    }

                    // Side changes once the enemy reaches or passes the player's x, so the sprite
                    // turns to face the player again on the next step.
                    if (self.transform.position.x >= player.transform.position.x)
                    {
                        side = "left";
                    }
                    break;

                case "left":
                    if (scale.x == 1.5f)
                    {
                        scale.x *= -1;
                        self.transform.localScale = scale;
                    }
                   
                    if (self.transform.position.x <= player.transform.position.x)
                    {
                        side = "right";
                    }
                    break;
            }
        }

        else
        {
            switch (side)
            {
                case "right":
                    self.transform.position = Vector3.MoveTowards(self.transform.position, RightEnd, speed * Time.deltaTime);
                    if (scale.x == -1.5f)
                    {
                        scale.x *= -1;
                        self.transform.localScale = scale;
                    }

                    // MoveTowards never overshoots RightEnd and lands on it exactly, so this >=
                    // test is reached and the patrol turns around.
                    if (self.transform.position.x >= RightEnd.x)
                    {
                        side = "left";
                    }
                    break;

                case "left":
                    self.transform.position = Vector3.MoveTowards(self.transform.position, LeftEnd, speed * Time.deltaTime);
                    if (scale.x == 1.5f)
                    {
                        scale.x *= -1;                       
                        self.transform.localScale = scale;
                    }
                    
                    if (self.transform.position.x <= LeftEnd.x)
                    {
                        side = "right";
                    }
                    break;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            triggered = true;
            self.GetComponent<Renderer>().material.color = Color.red;
            speed = 4;
            Destroy(Sensor);
        }

    }

}
