/*
 * Scrolls the first winter stage: a snow object, three ground layers and clouds move down at
 * speeds ramping up from near zero, while the layers track the ship's x for parallax. The body
 * runs every second physics step and only while ShipCollision.isLost is false, and each part
 * except the clouds is destroyed past its lower limit. When ground3 reaches -7, the coroutine
 * plays this object's default animation, waits three seconds, spawns back2 and destroys this
 * stage.
 */
using UnityEngine;
using System.Collections;

public class MoveWinter1 : MonoBehaviour {


    public float gr1_s = 8, gr2_s = 7, gr3_s = 6, cl_s = 5;
    float gr1, gr2, gr3, cl;

    public GameObject back2;

    public GameObject ground1, ground2, ground3, clouds, snow;
    bool g1 = true, g2 = true, g3 = true;
    bool isFadeOut, s = true;
    float i = 0.01f;
    GameObject ship;
    /// <summary>
    /// Alternates between 0 and 1 so the body runs on every second physics step.
    /// </summary>
    int step;

    void Start()
    {
        ship = GameObject.FindWithTag("Ship");
    }

    void FixedUpdate()
    {

        if (step == 1)
        {
            if (ShipCollision.isLost == false)
            {
                if (i <= 1)
                {
                    // With i starting at 0.01, gr1 is 0.16 on the first run for gr1_s 8 and grows
                    // by 0.08 a run until i passes 1.
                    i += 0.01f;
                    gr1 = gr1_s * i;
                    gr2 = gr2_s * i;
                    gr3 = gr3_s * i;
                    cl = cl_s * i;
                }

                if (s)
                {
                    if (snow.transform.position.y >= -4f)
                    {
                        // Snow drops 20 times as fast as ground1, pinned at x = 0.5, and is
                        // removed below -4.
                        snow.transform.position = new Vector3(0.5f, snow.transform.position.y - gr1 * 20, snow.transform.position.z);
                    }
                    else
                    {
                        Destroy(snow);
                        s = false;
                    }
                }

                if (g1)
                {
                    if (ground1.transform.position.y >= -6.4f)
                    {
                        ground1.transform.position = new Vector3(ship.transform.position.x / 25, ground1.transform.position.y - gr1, ground1.transform.position.z);
                    }
                    else
                    {
                        Destroy(ground1);
                        g1 = false;
                    }
                }
                if (g2)
                {
                    if (ground2.transform.position.y >= -6.5f)
                    {
                        ground2.transform.position = new Vector3(ship.transform.position.x / 28, ground2.transform.position.y - gr2, ground2.transform.position.z);
                    }
                    else
                    {
                        Destroy(ground2);
                        g2 = false;
                    }
                }
                if (g3)
                {
                    if (ground3.transform.position.y >= -7f)
                    {
                        ground3.transform.position = new Vector3(ship.transform.position.x / 31, ground3.transform.position.y - gr3, ground3.transform.position.z);
                    }
                    else
                    {
                        Destroy(ground3);
                        g3 = false;
                    }
                }

                // The clouds have no lower limit and keep moving on every run.
                clouds.transform.position = new Vector3(ship.transform.position.x / 34, clouds.transform.position.y - cl, clouds.transform.position.z);

                if (g3)
                {
                    // ground3 moves while at or above -7, so this fires after the run that takes
                    // it below -7 and before the next run destroys it; isFadeOut limits the
                    // coroutine to one start.
                    if (ground3.transform.position.y <= -7f & isFadeOut == false)
                    {
                        isFadeOut = true;
                        StartCoroutine(changeColor());
                    }
                }
            }
            step = 0;
        }
        else
        {
            step++;
        }
    }

    IEnumerator changeColor()
    {
        gameObject.GetComponent<Animation>().Play();
        yield return new WaitForSeconds(3);
        Instantiate(back2);
        Destroy(gameObject);
    }

}
