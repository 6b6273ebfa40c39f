/*
 * Drives the boss phase that begins once no object named "Pinkie1" exists. One of three copies,
 * Pinkie2, Pinkie3 or Pinkie4, is shown and moves in quickly from the left, right or top for a
 * 5-second forward phase. It then backs off slowly for 5 seconds while throwing presents from
 * fixed ProjectilePoint objects, and the cycle repeats. Every 10 seconds all copies are hidden, so
 * a new copy is picked on the next step. Copy, Move, TimerBossAppear and ChangePosition carry this
 * state between steps, and Present does the spawning. The AJ avatar is also swapped for the Pinkie
 * avatar once, when no object named "AJ" exists.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pinkie : MonoBehaviour
{
    /// <summary>
    /// TimerBossAppear times both the 5-second forward phase and the 5-second back phase;
    /// ChangePosition, at 10, covers one forward-plus-back cycle.
    /// </summary>
    float TimerBossAppear = 5;
    float ChangePosition = 10;
    string Move = "forward";
    /// <summary>
    /// Copy is 2, 3 or 4 once picked and selects the copy; it is 0 until the first pick, which
    /// matches no case.
    /// </summary>
    private int Copy;
    public GameObject Pinkie2;
    public GameObject Pinkie3;
    public GameObject Pinkie4;
    public GameObject AjAvatar;
    public GameObject PinkieAvatar;
    private int Random1;
    private int Random2;
    private int Random3;
    public GameObject First;
    public GameObject Second;
    public GameObject Third;
    GameObject PresentSpawn;
    bool avatarsSwitched;

    void Start()
    {
    }

    void FixedUpdate()
    {
        // avatarsSwitched makes the avatar swap happen once instead of on every step after AJ is
        // gone.
        if (!GameObject.Find("AJ") && !avatarsSwitched)
        {
            AjAvatar.SetActive(false);
            PinkieAvatar.SetActive(true);
            avatarsSwitched = true;
        }

        if (!GameObject.Find("Pinkie1"))
        {
            // A new copy is picked only while all three are inactive, which is at the start and
            // right after the 10-second reset. Integer Random.Range(2, 5) gives 2, 3 or 4.
            if (!Pinkie2.activeInHierarchy && !Pinkie3.activeInHierarchy && !Pinkie4.activeInHierarchy)
            {
                Copy = Random.Range(2, 5);
            }

            ChangePosition -= Time.deltaTime;

            switch (Copy)
            {
                case 2:
                    // Keeping the chosen copy active on every step is what makes the all-inactive
                    // test above fail until the reset.
                    Pinkie2.SetActive(true);

                    switch (Move)
                    {
                        case "forward":
                            TimerBossAppear -= Time.deltaTime;

                            if (TimerBossAppear < 0)
                            {
                                TimerBossAppear = 5;
                                // On the switch to "back", the timer is set to exactly 5, and the
                                // back case tests for that exact value before decrementing.
                                Move = "back";
                            }

                            // Moves 0.4 per step while x is below -8.3, so it can overshoot. From
                            // x = -12, nine steps reach -8.4, one more reaches -8.0, and there it
                            // stops.
                            if (Pinkie2.transform.position.x < -8.3)
                            {
                                Pinkie2.transform.Translate(0.4f, 0, 0);
                            }
                            break;

                        case "back":
                            // The exact test for 5 is true only on the first back step. The two
                            // later windows are 0.03 wide, so whether a present is thrown near 4
                            // and near 3 seconds, and how many, depends on where the decrementing
                            // timer lands.
                            if (TimerBossAppear == 5)
                            {
                                // This copy throws from ProjectilePoint 0 to 2; Pinkie3 uses 3 to
                                // 5 and Pinkie4 uses 6 to 8. Integer Random.Range(1, 4) picks
                                // prefab 1 to 3.
                                Present(0, Random.Range(1, 4));
                            }

                            else if (TimerBossAppear > 3.99f && TimerBossAppear < 4.02f)
                            {
                                Present(1, Random.Range(1, 4));
                            }

                            else if (TimerBossAppear > 2.99f && TimerBossAppear < 3.02f)
                            {
                                Present(2, Random.Range(1, 4));
                            }

                            TimerBossAppear -= Time.deltaTime;

                            if (TimerBossAppear < 0)
                            {
                                TimerBossAppear = 5;
                                Move = "forward";
                            }

                            // Backs off at 0.02 per step, one twentieth of the approach speed,
                            // until x is no longer above -10.
                            if (Pinkie2.transform.position.x > -10)
                            {
                                Pinkie2.transform.Translate(-0.02f, 0, 0);
                            }
                            break;
                    }
                    break;

                case 3:
                    Pinkie3.SetActive(true);

                    switch (Move)
                    {
                        case "forward":
                            TimerBossAppear -= Time.deltaTime;

                            if (TimerBossAppear < 0)
                            {
                                TimerBossAppear = 5;
                                Move = "back";
                            }

                            // Mirrors Pinkie2 from the right: it approaches while x is above 8.3
                            // and backs off toward 10.
                            if (Pinkie3.transform.position.x > 8.3)
                            {
                                Pinkie3.transform.Translate(-0.4f, 0, 0);
                            }
                            break;

                        case "back":
                            if (TimerBossAppear == 5)
                            {
                                Present(3, Random.Range(1, 4));
                            }

                            else if (TimerBossAppear > 3.99f && TimerBossAppear < 4.02f)
                            {
                                Present(4, Random.Range(1, 4));
                            }

                            else if (TimerBossAppear > 2.99f && TimerBossAppear < 3.02f)
                            {
                                Present(5, Random.Range(1, 4));
                            }

                            TimerBossAppear -= Time.deltaTime;

                            if (TimerBossAppear < 0)
                            {
                                TimerBossAppear = 5;
                                Move = "forward";
                            }

                            if (Pinkie3.transform.position.x < 10)
                            {
                                Pinkie3.transform.Translate(0.02f, 0, 0);
                            }
                            break;
                    }
                    break;

                case 4:
                    Pinkie4.SetActive(true);

                    switch (Move)
                    {
                        case "forward":
                            TimerBossAppear -= Time.deltaTime;

                            if (TimerBossAppear < 0)
                            {
                                TimerBossAppear = 5;
                                Move = "back";
                            }

                            // Pinkie4 comes down from above to y 2.5 and backs up toward 4.8.
                            if (Pinkie4.transform.position.y > 2.5)
                            {
                                Pinkie4.transform.Translate(0, -0.4f, 0);
                            }
                            break;

                        case "back":
                            if (TimerBossAppear == 5)
                            {
                                Present(6, Random.Range(1, 4));
                            }

                            else if (TimerBossAppear > 3.99f && TimerBossAppear < 4.02f)
                            {
                                Present(7, Random.Range(1, 4));
                            }

                            else if (TimerBossAppear > 2.99f && TimerBossAppear < 3.02f)
                            {
                                Present(8, Random.Range(1, 4));
                            }

                            TimerBossAppear -= Time.deltaTime;

                            if (TimerBossAppear < 0)
                            {
                                TimerBossAppear = 5;
                                Move = "forward";
                            }

                            if (Pinkie4.transform.position.y < 4.8)
                            {
                                Pinkie4.transform.Translate(0, 0.02f, 0);
                            }
                            break;
                    }
                    break;
            }


            // Move and TimerBossAppear are not reset here, so the next copy picks up whichever
            // phase was running.
            if (ChangePosition < 0)
            {
                ChangePosition = 10;
                Pinkie2.SetActive(false);
                Pinkie3.SetActive(false);
                Pinkie4.SetActive(false);
            }
        }
    }

    /// <summary>
    /// prefab is 1, 2 or 3 and picks First, Second or Third to throw; other values spawn nothing.
    /// </summary>
    public void Present(int point, float prefab)
    {
        // prefab is a float, so the integer Random.Range results 1 to 3 compare exactly with these
        // cases. For example, Present(4, 2) looks up "ProjectilePoint(4)" and spawns Second there.
        switch (prefab)
        {
            case 1:
                PresentSpawn = GameObject.Find("ProjectilePoint(" + point.ToString() + ")");
                Instantiate(First, PresentSpawn.transform.position, PresentSpawn.transform.rotation);
                break;

            case 2:
                PresentSpawn = GameObject.Find("ProjectilePoint(" + point.ToString() + ")");
                Instantiate(Second, PresentSpawn.transform.position, PresentSpawn.transform.rotation);
                break;

            case 3:
                PresentSpawn = GameObject.Find("ProjectilePoint(" + point.ToString() + ")");
                Instantiate(Third, PresentSpawn.transform.position, PresentSpawn.transform.rotation);
                break;
        }
    }

}
