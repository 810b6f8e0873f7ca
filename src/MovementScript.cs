using UnityEngine;

public class MovementScript : MonoBehaviour {
    private CharacterController cc;
    public float speed = 10.0f;
    // Use this for initialization
    void Awake(){
        cc = GetComponent<CharacterController>();
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate() {
        Vector3 movement = Vector3.zero;
        // GetAxis is in -1..1, so speed is the top speed.
        movement.x = Input.GetAxis("Horizontal") * speed;
        movement.z = Input.GetAxis("Vertical") * speed;

        // SimpleMove treats this as per-second velocity, ignores y and applies gravity itself.
        cc.SimpleMove(movement);
    }
}
