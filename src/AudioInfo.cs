/*
 * Holds a single AudioClip reference, set in the Inspector.
 */
using UnityEngine;

public class AudioInfo : MonoBehaviour {
	public AudioClip clip;
}
