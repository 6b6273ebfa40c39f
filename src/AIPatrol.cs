using UnityEngine;

/// <summary>
/// Patrols back and forth within 6 units either side of its start position until the sensor trigger
/// spots the player, then chases the player for good.
/// </summary>
public class AIPatrol : MonoBehaviour
{
    public float speed;

    public GameObject player;
    public GameObject self;
    public GameObject Sensor;
    private string side = "right";
    private bool triggered;
    private Vector3 X1;
    private Vector3 X2;

    void Start()
    {
        // Both bounds copy the start position so only x differs; the patrol stays on the starting
        // height.
        X1 = self.transform.position;
        X2 = self.transform.position;

        X1.x -= 6;
        X2.x += 6;

    }


    void FixedUpdate()
    {
        Vector3 rotation = self.transform.localScale;

        

        if (triggered == true)
        {
            self.transform.position = Vector3.MoveTowards(self.transform.position, player.transform.position, speed * Time.deltaTime);

            switch (side)
            {
                case "right":
                    // Facing is read from localScale.x with an exact compare, so it only flips
                    // when the scale is exactly 1.5 or -1.5; any other prefab scale never turns.
                    if (rotation.x == -1.5f)
                    {
                        rotation.x *= -1;
                        self.transform.localScale = rotation;
                    }

                    // In chase mode the side flips once the enemy passes the player's x, which
                    // turns it around to follow.
                    if (self.transform.position.x >= player.transform.position.x)
                    {
                        side = "left";
                    }
                    break;

                case "left":
                    if (rotation.x == 1.5f)
                    {
                        rotation.x *= -1;
                        self.transform.localScale = rotation;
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
                    self.transform.position = Vector3.MoveTowards(self.transform.position, X2, speed * Time.deltaTime);
                    if (rotation.x == -1.5f)
                    {
                        rotation.x *= -1;
                        self.transform.localScale = rotation;
                    }

                    if (self.transform.position.x >= X2.x)
                    {
                        side = "left";
                    }
                    break;

                case "left":
                    self.transform.position = Vector3.MoveTowards(self.transform.position, X1, speed * Time.deltaTime);
                    if (rotation.x == 1.5f)
                    {
                        rotation.x *= -1;                       
                        self.transform.localScale = rotation;
                    }
                    
                    if (self.transform.position.x <= X1.x)
                    {
                        side = "right";
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Chase mode is one-way: the sensor is destroyed, so this trigger cannot fire again and the
    /// enemy never goes back to patrolling.
    /// </summary>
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
