/*
 * Boss that shows its hp in a text field, fires the bullet prefab from spawnPoint on a timer, and
 * loses health while touching a collider tagged "lase".
 */
using UnityEngine;
using TMPro;

public class AJ : MonoBehaviour
{
    float FireTimer = 4;
    public TMP_Text Health;
    public int hp;
    public GameObject bullet;
    public GameObject spawnPoint;

    void Start()
    {
        Health.text = hp.ToString();
    }

    void FixedUpdate()
    {
        FireTimer -= Time.deltaTime;

        // FireTimer starts at 4, fires below 1 and resets to 3, so the first shot comes after
        // about 3 seconds and later ones about every 2 seconds.
        if (FireTimer < 1)
        {
            FireTimer = 3;   
            Instantiate(bullet, spawnPoint.transform.position, spawnPoint.transform.rotation);
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "lase")
        {
            // OnTriggerStay2D runs on every physics step of contact, so hp drops by 1 per step,
            // not by 1 per hit.
            hp--;
            Health.text = hp.ToString();

            if (hp < 1)
            {

                Destroy(this.gameObject);
            }
        }
    }
}
