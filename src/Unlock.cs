using UnityEngine;

public class Unlock : Database {

	private void OnSubmit(string inputString) {
		// Only an exact, case-sensitive match sets the inherited fullVersionData.
		if( inputString == "UNLOCK_CODE_PLACEHOLDER") {
			// Full version purchased
			fullVersionData = 1;
			// reload the current level so the game starts again with the new state
			Application.LoadLevel (Application.loadedLevel);
		}
	}
}
