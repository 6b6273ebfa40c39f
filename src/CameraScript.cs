/*
 * Keeps a pickup in play and switches between two cameras. On each physics step it counts objects
 * tagged "Present". When none are left, it picks one of twelve spawn points named SpawnPoint(0) to
 * SpawnPoint(11) and one of the five present prefabs, and instantiates the prefab there. When the
 * player leaves this object's trigger, the player's facing, read from localScale.x, decides which
 * camera is active.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    public GameObject Camera1;
    public GameObject Camera2;
    public GameObject Player;
    public GameObject Present1;
    public GameObject Present2;
    public GameObject Present3;
    public GameObject Present4;
    public GameObject Present5;
    int presents;
    int respawnNumber;
    int respawnObject;
    GameObject spawnPoint;

    void Start()
    {
        // Camera1 is the starting view; Camera2 stays off until the player first exits the trigger
        // facing with scale x = 1.
        Camera1.SetActive(true);
        Camera2.SetActive(false);
    }

    void Update()
    {

    }

    void FixedUpdate()
    {
        presents = GameObject.FindGameObjectsWithTag("Present").Length;

        if (presents < 1)
        {
            // Integer Random.Range excludes its upper bound, so respawnNumber is 0 to 11 and
            // respawnObject is 0 to 4. For example, respawnNumber 7 looks up "SpawnPoint(7)".
            respawnNumber = Random.Range(0, 12);
            respawnObject = Random.Range(0, 5);
            spawnPoint = GameObject.Find("SpawnPoint(" + respawnNumber.ToString() + ")");

            if(respawnObject == 0)
            {
                Instantiate(Present1, spawnPoint.transform.position, spawnPoint.transform.rotation);
            }

            else if(respawnObject == 1)
            {
                Instantiate(Present2, spawnPoint.transform.position, spawnPoint.transform.rotation);
            }
            else if (respawnObject == 2)
            {
                Instantiate(Present3, spawnPoint.transform.position, spawnPoint.transform.rotation);
            }

            else if (respawnObject == 3)
            {
                Instantiate(Present4, spawnPoint.transform.position, spawnPoint.transform.rotation);
            }

            else if (respawnObject == 4)
            {
                Instantiate(Present5, spawnPoint.transform.position, spawnPoint.transform.rotation);
            }




        }
    }



    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            // Switching on a float matches only an x scale of exactly -1 or 1; any other value,
            // such as 1.5, leaves the cameras unchanged.
            switch (Player.transform.localScale.x)
            {
                case -1:
                    Camera1.SetActive(true);
                    Camera2.SetActive(false);
                    break;

                case 1:
                    Camera1.SetActive(false);
                    Camera2.SetActive(true);
                    break;
            }
        }
    }
}
