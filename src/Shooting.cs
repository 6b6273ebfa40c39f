/*
 * Aims a shooter at the mouse while keeping it on the shoot point and facing the player's way, and
 * tracks its own hit-point count and text. Update snaps its position each frame, and FixedUpdate
 * mirrors and rotates it. Enemy contact drains hp and removes the object named Pinkie when hp runs
 * out.
 */
using UnityEngine;
using TMPro;

public class Shooting : MonoBehaviour
{
    public TMP_Text Health;
    public int hp;
    public Transform player, shootPoint;

    void Update()
    {
        transform.position = shootPoint.position;
    }

    void FixedUpdate()
    {
        // Refreshes the text with this hp once no object named AJ exists.
        if (GameObject.Find("AJ") == null)
        {
            Health.text = hp.ToString();
        }
        Vector3 scale = transform.localScale;
        // The x scale is ±80 and flips to match the player's ±1 facing; other values leave it
        // unchanged.
        switch (transform.localScale.x)
        {
            case -80:
                if(player.transform.localScale.x == 1f)
                {
                    scale.x *= -1;
                    transform.localScale = scale;
                }
                break;

            case 80:
                if(player.transform.localScale.x == -1f)
                {
                    scale.x *= -1;
                    transform.localScale = scale;
                }
                break;
        }

        Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        Vector3 direction = new Vector2(mousePosition.x - transform.position.x, mousePosition.y - transform.position.y);
        // Setting right to the mouse offset rotates it in the 2D plane to point at the cursor.
        transform.right = direction;
    }

    // Hitting enemies - peashooter
    private void OnTriggerStay2D(Collider2D collision)
    {
        // Stay runs each physics step of overlap with no immunity, so hp 50 lasts 50 steps of
        // contact.
        switch (collision.tag)
        {
            case "Enemy":
                hp--;
                Health.text = hp.ToString();
                if (hp < 1)
                {
                    GameObject.Destroy(GameObject.Find("Pinkie"));
                }
                break;
        }
    }
}
