/*
 * Makes a kinematic rigidbody dynamic and wakes it once the player comes within distance.
 */
using UnityEngine;

public class Trap : MonoBehaviour {
	
	public Transform player;
	
	public float distance;
	
	
	void Update () {
		if (Vector3.Distance(transform.position, player.position) < distance) {
			if (rigidbody.isKinematic) {
				rigidbody.isKinematic = false;
				rigidbody.WakeUp();
			}
		}
	}
}
