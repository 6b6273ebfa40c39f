/*
 * After 1 second, moves the Explosion object up by 0.1 on each physics step and schedules this
 * object's destruction for 2 seconds later.
 */
using UnityEngine;

public class MagicExplosion : MonoBehaviour
{
    float Timer = 1;
    public GameObject Explosion;
    void Start()
    {
    }

    void FixedUpdate()
    {
        Timer -= Time.deltaTime;

        if (Timer < 0)
        {
            Explosion.transform.Translate(0, 0.1f, 0);
            Destroy(this.gameObject, 2);
        }
    }
}
