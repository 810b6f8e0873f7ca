using UnityEngine;

// for playing music in loop and playing sound effects in a game

public class BackgroundMusic : MonoBehaviour {
	// we need 2 parts, our background music array and generic 
	// game object that gives function and tag to our audio source 
	public AudioClip[] clips;
	
	/// <summary>
	/// clips must hold at least one entry, and source must be assigned.
	/// </summary>
	public AudioSource source;


	// Use this for initialization
	void Start () {
		// At first it will be a random clip from the array. 
		source.clip = clips[generateNumber()];
		// to start music we need method .Play() We also can use .isPlaying 
		// to be sure that our music it plays or not 
		source.Play();
	}
	
	void FixedUpdate()
	{
		// Picks a new clip once the current one ends; the same clip can repeat.
		if(!source.isPlaying)
		{
			source.clip = clips[generateNumber()];
			source.Play();
		}
	}
	
	// RANDOM PART 
	
	int generateNumber()
	{
		// The integer Range excludes the max, so this gives 0..Length-1.
		return Random.Range(0, clips.Length);
	}
}
