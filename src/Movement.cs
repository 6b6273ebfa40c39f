/*
 * Moves the player sideways, handles jumping, and counts collected presents, which drive the music
 * and the ending. Update starts a jump on Fire2, and FixedUpdate sets velocity and facing from the
 * horizontal axis. The trigger callback clears the jump state on Ground, counts Present pickups,
 * and loads a scene at 30 presents or on touching Windigo.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class Movement : MonoBehaviour
{
    public float speed;
    public float jump;
    /// <summary>
    /// Set when a jump starts and cleared only by entering a Ground trigger, so no second jump
    /// happens in the air.
    /// </summary>
    private bool jumping;
    public Rigidbody2D player;
    public Animator animator;
    private int collectibles = 0;
    public AudioClip Music1;
    public AudioClip Music2;
    public AudioClip Music3;
    public GameObject Speaker;
    public TMP_Text Presents;

    void Start()
    {
        Speaker.GetComponent<AudioSource>().clip = Music1;
        Speaker.GetComponent<AudioSource>().Play();
        Presents.text = collectibles.ToString() + "/30";
    }

    void Update()
    {
        if (Input.GetButtonDown("Fire2") && jumping == false)
        {
            // Scaled by the fixed step, e.g. jump 500 with a 0.02 s step gives an upward speed of
            // 10.
            player.velocity = new Vector2(player.velocity.x, jump * Time.fixedDeltaTime);
            jumping = true;
        }
    }

    void FixedUpdate()
    {
        if (jumping == true)
        {
            animator.SetBool("jump", true);
        }
        else
        {
            animator.SetBool("jump", false);
        }

        Vector3 scale = transform.localScale;
        float movement = Input.GetAxisRaw("Horizontal");
        // Raw input is matched exactly against -1, 0 and 1; any other value matches no case and
        // leaves velocity unchanged.
        switch (movement)
        {
            case -1:
                animator.SetFloat("speed", 1);
                // Facing is the sign of localScale.x, which must be exactly 1 or -1. Pressing the
                // other way first only flips the sprite that step, and movement starts on the
                // next.
                switch (transform.localScale.x)
                {
                    case -1:
                        player.velocity = new Vector2(-speed * Time.fixedDeltaTime, player.velocity.y);
                        break;
                    case 1:
                        scale.x *= -1;
                        transform.localScale = scale;
                        break;
                }
                break;
            case 0:
                animator.SetFloat("speed", 0);
                // No input stops horizontal motion at once while keeping vertical speed.
                player.velocity = new Vector2(0, player.velocity.y);
                break;
            case 1:
                animator.SetFloat("speed", 1);
                switch (transform.localScale.x)
                {
                    case -1:
                        scale.x *= -1;
                        transform.localScale = scale;
                        break;
                    case 1:
                        player.velocity = new Vector2(speed * Time.fixedDeltaTime, player.velocity.y);
                        break;
                }
                break;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        switch (collision.tag)
        {
            case "Ground":
                jumping = false;
                break;
            case "Present":
                collectibles++;
                Presents.text = collectibles.ToString() + "/30";
                // Music changes at 10 and 20 presents and the Ending scene loads at 30, the total
                // shown in the counter.
                switch (collectibles)
                {
                    case 10:
                        Speaker.GetComponent<AudioSource>().clip = Music2;
                        Speaker.GetComponent<AudioSource>().Play();
                        break;
                    case 20:
                        Speaker.GetComponent<AudioSource>().clip = Music3;
                        Speaker.GetComponent<AudioSource>().Play();
                        break;
                    case 30:
                        SceneManager.LoadScene("Scenes/Ending");
                        break;
                }
                break;
            case "Windigo":
                SceneManager.LoadScene("Scenes/FailedEnding4");
                break;
        }

    }

}
