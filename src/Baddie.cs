/*
 * Pushes this object's Rigidbody along world x every frame.
 */
using UnityEngine;

public class Baddie : MonoBehaviour {
    public float Speed = 10f;
    private void Start() {
    }
    private void Update() {
        // Speed is applied as a force, not a fixed velocity.
        rigidbody.AddForce(new Vector3(Speed, 0f, 0f));
    }
}
