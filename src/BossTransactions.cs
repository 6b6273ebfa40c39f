/*
 * Runs a three-boss sequence by checking on each physics step which of the objects named Boss1,
 * Boss2 and Boss3 still exist. When Boss1 is gone and Boss2 exists, it slides the stage-2
 * backdrops upward and switches to Music2. When Boss2 is gone and Boss3 exists, it stops the music
 * and scrolls SnowBackground left, showing LA, Background3, LunaBody and finally LunaHitBox at
 * fixed x thresholds. Music3 starts once LunaBody is shown. When none of the three exist, it
 * scrolls SnowBackground back right and loads the EvilEnding scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BossTransactions : MonoBehaviour
{
    public string Boss1;
    public string Boss2;
    public GameObject Background2;
    public GameObject Boss2Transition;
    public string Boss3;
    public GameObject Background3;
    public GameObject SnowBackground;
    public GameObject PA;
    public GameObject LA;
    public GameObject SA;
    public GameObject LunaBody;
    public GameObject LunaHitBox;
    public GameObject Snow;
    public AudioClip Music1;
    public AudioClip Music2;
    public AudioClip Music3;
    public GameObject Speaker;

    /// <summary>
    /// playMusic2, stopMusic and playMusic3 start true and are cleared after their action, so each
    /// music change runs only once even though its condition stays true.
    /// </summary>
    private bool playMusic2 = true;
    /// <summary>
    /// stage2, stage3 and lunaShown are set to true and never cleared in this class.
    /// </summary>
    private bool stage2 = false;
    private bool stage3 = false;
    private bool stopMusic = true;
    private bool lunaShown = false;
    private bool playMusic3 = true;

void Start()
    {
        Speaker.GetComponent<AudioSource>().clip = Music1;
        Speaker.GetComponent<AudioSource>().Play();
    }


    void FixedUpdate()
    {
        if (!GameObject.Find(Boss1) && GameObject.Find(Boss2))
        {
            stage2 = true;

            // The "&& Background2" test uses the Unity object's bool conversion, which is false
            // once the object is destroyed, so the upward slide stops when the object goes away.
            if (GameObject.Find("Big-Present-Top") && Background2)
            {
                Background2.transform.Translate(0, 0.1f, 0);
                Destroy(Background2, 3);
            }

            if (GameObject.Find("Pinkie1") && !GameObject.Find("Big-Present-Top") && Boss2Transition)
            {
                Boss2Transition.transform.Translate(0, 0.1f, 0);
                Destroy(Boss2Transition, 3);
            }
        }

        if (playMusic2 && stage2)
        {
            Speaker.GetComponent<AudioSource>().clip = Music2;
            Speaker.GetComponent<AudioSource>().Play();
            playMusic2 = false;
        }

        if (!GameObject.Find(Boss2) && GameObject.Find(Boss3))
        {
            stage3 = true;
            PA.SetActive(false);
            SnowBackground.SetActive(true);

            // SnowBackground moves 0.1 per step while x is above -54. On the way it crosses -15,
            // then -34, then -53, so LA and Background3 appear first, LunaBody next, and
            // LunaHitBox last.
            if(SnowBackground.transform.position.x > -54)
            {
                SnowBackground.transform.Translate(-0.1f, 0, 0);
            }

            if(SnowBackground.transform.position.x < -15)
            {
                LA.SetActive(true);
                Background3.SetActive(true);
            }

            if (SnowBackground.transform.position.x < -34)
            {
                LunaBody.SetActive(true);
                lunaShown = true;
            }

            if (SnowBackground.transform.position.x < -53)
            {
                SnowBackground.SetActive(false);
                LunaHitBox.SetActive(true);
            }
        }

        // The music stops on the first stage-3 step, and Music3 starts only when lunaShown is set,
        // so there is silence while the background scrolls from its start to below -34.
        if (stopMusic && stage3)
        {
            Speaker.GetComponent<AudioSource>().Stop();
            stopMusic = false;
        }

        if( lunaShown && playMusic3)
        {
            Speaker.GetComponent<AudioSource>().clip = Music3;
            
            Speaker.GetComponent<AudioSource>().Play();
            playMusic3 = false;
        }

        // Ending: SnowBackground, hidden after passing -53, is shown again and moved right by 0.1
        // per step until x is no longer below -15, and only then is the scene loaded. Starting
        // near -54, that takes about 390 steps.
        if (!GameObject.Find(Boss1) && !GameObject.Find(Boss2) && !GameObject.Find(Boss3))
        {
            Speaker.GetComponent<AudioSource>().Stop();
            PA.SetActive(false);
            SnowBackground.SetActive(true);

            if (SnowBackground.transform.position.x < -15)
            {
                SnowBackground.transform.Translate(0.1f, 0, 0);
            }
            else
            {
                SceneManager.LoadScene("Scenes/EvilEnding");
            }
        }
    }
}
