/*
 * Keeps the camera at a fixed world offset from the target and aims it at the target on each
 * physics step.
 */
using UnityEngine;

public class AttachCamera : MonoBehaviour {
	private Transform myTransform;
	public Transform target;
	public Vector3 offset = new Vector3(0, 5, -5);

	private void Start() {
		// Caches the Transform once so FixedUpdate reuses it.
		myTransform = transform;
	}

	private void FixedUpdate() {
		if(target != null){
			myTransform.position = target.position + offset;
			myTransform.LookAt (target.position, Vector3.up);
		}
	}
}
