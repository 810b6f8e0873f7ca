/*
 * Drives the main menu and the in-run display. Start applies the inherited settings and, unless
 * the full version is owned, starts banner and timed full-screen ads. Play hides the menu and
 * starts the character; Update then shows the distance run along z. OnDead runs on the character's
 * Dead event, shows the death menu and keeps the best distance. The settings handlers write
 * inherited values that SetGraphics reads.
 */
using UnityEngine;
using System.Collections;
using System;

public class Menu:Database {
    
	/// <summary>
	/// Character position taken when a run starts; each distance is measured along z from it.
	/// </summary>
	Vector3 initialPos;
	public UILabel gameSessions;
	public GameObject BuyFullButton;
	public GameObject buyFull;
	public GameObject MainMenuPanel;
	public TweenPosition DeadMenu;
	public GameObject TextDistance;
	public UILabel DistanceTraveled;
	public Camera cam;
	public UILabel HighScore;
	public GameObject caracter;
	public GameObject schelet;
	/// <summary>
	/// Set by Play and never cleared in this class, so Update keeps counting until the scene
	/// reloads.
	/// </summary>
	bool playing;
	public string urlToLoad;
	public string FacebookLink;
	public string full;
	public Material[] materials;
	public UIPopupList popUpList;
	/// <summary>
	/// Pairing this with the removal in OnDisable keeps the static event from calling a disabled
	/// menu.
	/// </summary>
	void OnEnable() {
		CharacterControl.Dead += OnDead;
	}
	
	void OnDisable() {
		CharacterControl.Dead -= OnDead;
	}

	
	void Start() {
	

		// Time scale survives a scene reload, so this undoes a zero left by Pause before MainMenu
		// reloads.
		Time.timeScale = 1;
		Initialize();
		if (fullVersionData == 1) buyFull.SetActive(false);
		HighScore.text = "HighScore: " + DistanceData;
		if (fullVersionData == 0) {
		AppFlood.Initialize("YOUR_APPFLOOD_APP_ID", "YOUR_APPFLOOD_SECRET_KEY", AppFlood.AD_ALL);
		AppFlood.SetEventDelegate("Main Camera", "AdClicked", "Main Camera", "AdClosed");
		AppFlood.ShowAFBannerView(AppFlood.BANNER_SMALL, AppFlood.BANNER_BOTTOM);
			StartCoroutine(ads());
		}
		SetGraphics();
		popUpList.selection = GraphicsLevelData;
	}

	IEnumerator ads () {
		// Waits a random 50 to 59 scaled seconds (integer Range excludes the maximum), shows an
		// ad, then starts itself again. A pause stalls the timer.
		yield return new WaitForSeconds(UnityEngine.Random.Range(50,60));
		AppFlood.ShowFullScreen();
		StartCoroutine(ads());
	}
	
	void Update () {
		if (playing) {
			// Each coordinate is truncated before subtracting: z 12.7 from a start of 0.4 gives 12
			// - 0 = 12 meters.
			int distance = (int)caracter.transform.position.z-(int)initialPos.z;
			TextDistance.GetComponent<UILabel>().text = distance.ToString() + " meters";
		}
	}
	/// <summary>
	/// Enabling the tween brings in the death menu; the stored best only ever grows.
	/// </summary>
	void OnDead () {
		DeadMenu.enabled = true;
		int distance = (int)caracter.transform.position.z-(int)initialPos.z;
		if (distance > DistanceData) 
			DistanceData = distance;
		
		DistanceTraveled.text = distance.ToString() + " meters";
	}
	void MainMenu() {
		Application.LoadLevel(Application.loadedLevel);
	}
	IEnumerator Play() {
			// Uses up one session from the inherited counter as the run begins.
			GameSessionsData--;
			initialPos = caracter.transform.position;
			MainMenuPanel.SetActive(false);
			TextDistance.SetActive(true);
			playing = true;
			caracter.GetComponent<Animator>().SetBool("Start",true);
			schelet.SetActive(true);
			schelet.GetComponent<Animator>().SetBool("Start",true);
			schelet.SetActive(true);
			// The skeleton is destroyed two scaled seconds after its start animation is triggered.
			yield return new WaitForSeconds(2f);
			Destroy (schelet);
	}
	void Exit() {
		Application.Quit();
	}
	
	void RateUs() {
		Application.OpenURL(urlToLoad);
	}
	/// <summary>
	/// Freezes scaled time and records the best distance in the same way OnDead does.
	/// </summary>
	void Pause() {
		Time.timeScale = 0;
		int distance = (int)caracter.transform.position.z-(int)initialPos.z;
		if (distance > DistanceData) 
			DistanceData = distance;
	}
	void Resume() {
		Time.timeScale = 1;
	}
	void GraphicsLevel(string val) {
		GraphicsLevelData = val;
		SetGraphics();
	}
	void SFX(float val) {
		SFXVolumeData = val;
	}
	
	void Music(float val) {
		MusicVolumeData = val;
	}
	void Facebook() {
		Application.OpenURL(FacebookLink);
	}
	/// <summary>
	/// Each named level picks a quality index, a rendering path and shaders for the three
	/// materials. Any value other than Very High turns bloom off; an unknown value changes nothing
	/// else.
	/// </summary>
	void SetGraphics() {
		if(GraphicsLevelData == "Low") 
		{
			QualitySettings.SetQualityLevel(6);
			cam.renderingPath = RenderingPath.VertexLit;	
			materials[0].shader = Shader.Find("Unlit/Texture");
			materials[1].shader = Shader.Find("Diffuse");
			materials[2].shader = Shader.Find("Diffuse");
		} 
		if(GraphicsLevelData == "Medium") 
		{
			QualitySettings.SetQualityLevel(7);
			cam.renderingPath = RenderingPath.Forward;	
			materials[0].shader = Shader.Find("Unlit/Texture");
			materials[1].shader = Shader.Find("Bumped Diffuse");
			materials[2].shader = Shader.Find("Bumped Diffuse");
		} 
		if(GraphicsLevelData == "High") 
		{
			QualitySettings.SetQualityLevel(8);
			cam.renderingPath = RenderingPath.Forward;	
			materials[0].shader = Shader.Find("Unlit/Texture");
			materials[1].shader = Shader.Find("Bumped Specular");
			materials[2].shader = Shader.Find("Bumped Specular");
		} 
		if(GraphicsLevelData == "Very High") 
		{	
			cam.gameObject.GetComponent<MobileBloom>().enabled = true;
			cam.ResetAspect();
			// The false argument skips the expensive quality changes when switching level.
			QualitySettings.SetQualityLevel(9,false);
			cam.renderingPath = RenderingPath.Forward;	
			materials[0].shader = Shader.Find("Unlit/Texture");
			materials[1].shader = Shader.Find("Bumped Specular");
			materials[2].shader = Shader.Find("Bumped Specular");
		} else {
			cam.GetComponent<MobileBloom>().enabled = false;
		}
		
	}
}
