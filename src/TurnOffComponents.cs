/*
 * Every frame, even in edit mode, disables all colliders here and in children.
 */
using UnityEngine;
[ExecuteInEditMode]
public class TurnOffComponents : MonoBehaviour {

	void Update () {
		Collider[] c = gameObject.GetComponentsInChildren<Collider>();
		foreach (Collider q in c)
			q.enabled = false;
	}
}
