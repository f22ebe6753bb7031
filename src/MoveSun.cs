using UnityEngine;

/// <summary>
/// Enabled by StartGame when a run starts: the sun sinks while the run is not lost.
/// </summary>
public class MoveSun : MonoBehaviour {

    public float speed = 0.1f;

    void Update() {
        if (!ShipCollision.isLost) {
            transform.position += new Vector3(0, -speed * Time.deltaTime, 0);
        }
    }
}
