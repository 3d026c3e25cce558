public class Baddie : UnityEngine.MonoBehaviour {
    public float Speed = 10f;
    private void Start() {
    }
    private void Update() {
        // Speed is a force along world X; negative values push the other way.
        UnityEngine.Vector3 force = new UnityEngine.Vector3(Speed, 0f, 0f);
        base.rigidbody.AddForce(force);
    }
}
