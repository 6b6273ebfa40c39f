/*
 * Runs a laser weapon with a draining charge bar, a hit-point counter and a short immunity window
 * after each hit or bonus. Each physics step it first pays a one-time bonus for each of the
 * objects named AJ, Pinkie and Luna that no longer exists. It then ages the immunity, and then
 * either fires or recharges. The trigger callbacks take a point per hit while not immune and load
 * a failure scene once points run out, sharing the hit flag and tint with the bonuses.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class Laser : MonoBehaviour
{
    public GameObject lazer, lazerBeam;
    public Transform laserBar;
    public TMP_Text Health;
    public int hp;
    /// <summary>
    /// fire gates shooting: once the bar drops below zero it stays false until the bar refills to
    /// full. Each victory flag makes its bonus pay out only once.
    /// </summary>
    private bool fire = true, hit, victory1 = false, victory2 = false, victory3 = false;
    /// <summary>
    /// Counts down from 4 and resets once below 1, so immunity lasts about three seconds of physics
    /// time.
    /// </summary>
    private float ImmuneTimer = 4f;

    void Start()
    {
        Health.text = hp.ToString();
    }

    void FixedUpdate()
    {
        // GameObject.Find returns null once no active object has this name, so its removal gives
        // +3 points, a green tint and the same immunity as a hit.
        if(GameObject.Find("AJ") == null && victory1 == false)
        {
            hp += 3;
            Health.text = hp.ToString();
            hit = true;
            GetComponent<Renderer>().material.color = Color.green;
            victory1 = true;
        }

        if (GameObject.Find("Pinkie") == null && victory2 == false)
        {
            hp += 3;
            Health.text = hp.ToString();
            hit = true;
            GetComponent<Renderer>().material.color = Color.green;
            victory2 = true;
        }

        if (GameObject.Find("Luna") == null && victory3 == false)
        {
            hp += 3;
            Health.text = hp.ToString();
            hit = true;
            GetComponent<Renderer>().material.color = Color.green;
            victory3 = true;
        }

        if (hit) 
        {
            ImmuneTimer -= Time.deltaTime;
            if (ImmuneTimer < 1)
            {
                ImmuneTimer = 4f;
                hit = false;
                GetComponent<Renderer>().material.color = Color.white;
            }
        }

        Vector3 scale = laserBar.transform.localScale;
        // The bar's scale.x is the charge, 1 when full; falling below zero locks firing until the
        // recharge branch restores fire.
        if (scale.x < 0f)
        {
            fire = false;
        }
        if (Input.GetButton("Fire1") )
        {
            if(scale.x > 0f && fire)
            {
                lazer.SetActive(true);
                lazerBeam.SetActive(true);
                // Each step costs 0.02, so a full bar fires for 50 physics steps.
                scale.x -= 0.02f;
                laserBar.transform.localScale = scale;
            }
            else
            {
                lazer.SetActive(false);
                lazerBeam.SetActive(false);
            }
        }
        else
        {
            lazer.SetActive(false);
            lazerBeam.SetActive(false);
            if(scale.x < 1f)
            {
                // Refilling from empty also takes about 50 steps; fire returns only on the step
                // after scale reaches 1.
                scale.x += 0.02f;
                laserBar.transform.localScale = scale;
            }else
            {
                fire = true;
            }
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        // Stay runs every physics step while overlapping, but hit blocks further loss until the
        // timer clears it, so steady contact costs one point per roughly three seconds.
        if (collision.tag == "Enemy" && hit == false)
        {
            hp -= 1;
            Health.text = hp.ToString();
            if (hp < 1)
            {
                // The failure scene follows the first of AJ, Pinkie and Luna still present,
                // checked in that order; if none is found no scene loads.
                if(GameObject.Find("AJ") != null)
                {
                    SceneManager.LoadScene("Scenes/FailedEnding1");
                }else if (GameObject.Find("Pinkie") != null)
                {
                    SceneManager.LoadScene("Scenes/FailedEnding2");
                }else if (GameObject.Find("Luna") != null)
                {
                    SceneManager.LoadScene("Scenes/FailedEnding3");
                }
            }
            hit = true;
            GetComponent<Renderer>().material.color = Color.red;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Projectiles count on entry only, with the same point loss, failure-scene choice and
        // immunity as enemy contact.
        if (collision.tag == "projectile" && hit == false)
        {
            hp -= 1;
            Health.text = hp.ToString();
            if (hp < 1)
            {
                if (GameObject.Find("AJ") != null)
                {
                    SceneManager.LoadScene("Scenes/FailedEnding1");
                }
                else if (GameObject.Find("Pinkie") != null)
                {
                    SceneManager.LoadScene("Scenes/FailedEnding2");
                }
                else if (GameObject.Find("Luna") != null)
                {
                    SceneManager.LoadScene("Scenes/FailedEnding3");
                }
            }
            hit = true;
            GetComponent<Renderer>().material.color = Color.red;
        }
    }
}
