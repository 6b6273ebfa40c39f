/*
 * Boss that, every 10 seconds, picks a random side to face and a random attack. For the next 8
 * seconds it fires once per second, spawning either a magic projectile at a MagicPosition point or
 * an explosion at an ExplosionPosition point, each found by name. It shows hp in a text field and
 * turns on Snow once hp is 500 or lower. It loses 1 hp per physics step while touching a "lase"
 * collider and destroys the object named "Luna" when hp reaches 0.
 */
using UnityEngine;
using TMPro;

public class Luna : MonoBehaviour
{
    /// <summary>
    /// SideTimer keeps running during an attack, so each 10-second cycle is about 8 seconds of
    /// attacking followed by about 2 seconds of rest.
    /// </summary>
    private float SideTimer = 10;
    private float AttackTimer = 8;
    private float ShotTimer = 1;
    private int SidePick;
    private int Attack;
    private int AttackPosition;
    private string side;
    bool attacking = false;
    public TMP_Text Health;
    public int hp;
    private GameObject spawnPoint;
    public GameObject Snow;
    public Animator Loona;
    public GameObject LunaPosition;
    public GameObject MagicLeft;
    public GameObject MagicRight;
    public GameObject Explosion;
    public GameObject ExplosionPrepare;

    void Start()
    {
        Health.text = hp.ToString();
    }

    void FixedUpdate()
    {
        Vector3 LunaScale = LunaPosition.transform.localScale;

        // hp < 501 means 500 or lower; Snow is never turned back off here.
        if (hp < 501)
        {
            Snow.SetActive(true);
        }

        SideTimer -= Time.deltaTime;

        if(SideTimer < 0)
        {
            SideTimer = 10;
            // Random.Range with ints excludes the upper bound, so SidePick and Attack are each 0 or
            // 1.
            SidePick = Random.Range(0, 2);
            Attack = Random.Range(0, 2);

            switch (SidePick)
            {
                case 0:
                    side = "left";
                    // Facing flips only when the x scale is exactly 1 or -1.
                    if(LunaScale.x == -1)
                    {
                        LunaScale.x *= -1;
                        LunaPosition.transform.localScale = LunaScale;
                    }
                    break;

                case 1:
                    side = "right";
                    if(LunaScale.x == 1)
                    {
                        LunaScale.x *= -1;
                        LunaPosition.transform.localScale = LunaScale;
                    }
                    break;
            }

            attacking = true;
        }

        if (attacking)
        {
            AttackTimer -= Time.deltaTime;

            // When the 8-second phase ends, the "attack" animation bool and the explosion warning
            // are reset. ShotTimer is not reset, so it carries into the next phase.
            if (AttackTimer < 0)
            {
                AttackTimer = 8;
                attacking = false;
                Loona.SetBool("attack", false);
                ExplosionPrepare.SetActive(false);
            }

            ShotTimer -= Time.deltaTime;

            if(ShotTimer < 0)
            {
                ShotTimer = 1;

                switch (side)
                {
                    case "left":
                        switch (Attack)
                        {
                            case 0:
                                Loona.SetBool("attack", true);
                                // Magic shots come from MagicPosition 0 or 1 on the left and 2 or
                                // 3 on the right. Explosions use ExplosionPosition 1 to 7 on the
                                // left and 0 to 6 on the right, because the upper bound of an
                                // integer Random.Range is excluded.
                                AttackPosition = Random.Range(0, 2);
                                spawnPoint = GameObject.Find("MagicPosition(" + AttackPosition.ToString() + ")");
                                Instantiate(MagicLeft, spawnPoint.transform.position, spawnPoint.transform.rotation);                              
                                break;

                            case 1:
                                ExplosionPrepare.SetActive(true);
                                AttackPosition = Random.Range(1, 8);
                                spawnPoint = GameObject.Find("ExplosionPosition(" + AttackPosition.ToString() + ")");
                                Instantiate(Explosion, spawnPoint.transform.position, spawnPoint.transform.rotation);
                                break;
                        }
                        break;

                    case "right":
                        switch (Attack)
                        {
                            case 0:
                                Loona.SetBool("attack", true);
                                AttackPosition = Random.Range(2, 4);
                                spawnPoint = GameObject.Find("MagicPosition(" + AttackPosition.ToString() + ")");
                                Instantiate(MagicRight, spawnPoint.transform.position, spawnPoint.transform.rotation);
                                break;
                            case 1:
                                ExplosionPrepare.SetActive(true);
                                AttackPosition = Random.Range(0, 7);
                                spawnPoint = GameObject.Find("ExplosionPosition(" + AttackPosition.ToString() + ")");
                                Instantiate(Explosion, spawnPoint.transform.position, spawnPoint.transform.rotation);
                                break;

                        }
                        break;
                }

            }

        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "lase")
        {
            hp--;
            Health.text = hp.ToString();

            if (hp < 1)
            {
                // The destroy call targets whatever object is named "Luna", not necessarily the
                // object this component is on.
                Destroy(GameObject.Find("Luna"));
            }
        }
    }
}
