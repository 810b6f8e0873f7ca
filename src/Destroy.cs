/*
 * Listens for CharacterControl's Generate event while enabled, and for each event waits five
 * seconds before destroying the object it carried.
 */
using UnityEngine;
using System.Collections;

public class Destroy : MonoBehaviour
{
	
	// Use this for initialization
	void OnEnable () {
		CharacterControl.Generate += des;
	}
	
	void OnDisable(){
		CharacterControl.Generate -= des;
		
	}
	

	void des(GameObject x){
		StartCoroutine(distrugere(x));
	}
	
	IEnumerator distrugere(GameObject y) {
		yield return new WaitForSeconds(5f);
		Destroy(y);
	}
}
