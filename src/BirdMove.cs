/*
 * Drifts the object in a fixed random direction each physics step and destroys it three seconds
 * after Start.
 */
using UnityEngine;

public class BirdMove : MonoBehaviour
{

    float x, y, a;

    void Start()
    {
        x = UnityEngine.Random.Range(-1f, 1f);
        y = UnityEngine.Random.Range(-1f, 1f);
        Destroy(gameObject, 3);
    }

    void FixedUpdate()
    {
        transform.position += new Vector3(x * 0.007f, y * 0.007f, 0);
    }
}
