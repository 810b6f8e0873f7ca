using UnityEngine;

public class LevelManager_GUI : Database
{
	
	bool paused;
	GameObject cam;
	
	// Use this for initialization
	void Start ()
	{
		//start the game(don't put it into the initialize function because it will invoke calling
		//reset Time.timeScale causing character stop scrolling calling from start menu action
		Time.timeScale = 1;
		
		//If it is the free version, show the banner
		if (fullVersionData == 0)
			AppFlood.ShowAFBannerView (AppFlood.BANNER_SMALL, AppFlood.BANNER_BOTTOM);

		// A MainCamera-tagged object with a Camera must exist. An unset render mode reads 0 and
		// gives Forward.
		cam = GameObject.FindGameObjectWithTag ("MainCamera");
		if (CameraRenderModeData == 1)
			cam.GetComponent<Camera> ().renderingPath = RenderingPath.VertexLit;
		else
			cam.GetComponent<Camera> ().renderingPath = RenderingPath.Forward;

	}

	/// <summary>
	/// Toggles pause. A timeScale of 0 freezes physics and scaled time until this is called again.
	/// </summary>
	void Resume(){
		if (paused) {
			paused = false;
			Time.timeScale = 1;
		} else {
			paused = true;
			Time.timeScale = 0;

		}
	}


}
