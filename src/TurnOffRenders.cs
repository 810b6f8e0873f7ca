/*
 * At start, disables every renderer on this object and its active children.
 */
using UnityEngine;

public class TurnOffRenders : MonoBehaviour {

	void Start () {
		Renderer[] r = gameObject.GetComponentsInChildren<Renderer>();
		foreach (Renderer t in r) 
			t.enabled = false;
	}
}
