/*
 * Spawns a bird from birdPrefab every 0.5 to 1.5 seconds, forever. Each bird is parented to this
 * object and placed at world x ±1.5 and z 2.5 to 3.5, with y 1 to 3 units below this object.
 */
using UnityEngine;
using System.Collections;

// This class spawns birds 
public class BirdSpawn : MonoBehaviour {
    public GameObject birdPrefab;

    void Start()
    {
        StartCoroutine(spawn());
    }

    IEnumerator spawn()
    {
        while (true)
        {
            Vector3 pos = new Vector3(Random.Range(-1.500f, 1.500f), Random.Range(-1f, -3f) + gameObject.transform.position.y, Random.Range(2.5f, 3.5f));
            GameObject bird = Instantiate(birdPrefab, pos, Quaternion.Euler(0, 0, 0));
            bird.transform.parent = gameObject.transform;
            yield return new WaitForSeconds(Random.Range(0.5f, 1.5f));
        }
    }
}
