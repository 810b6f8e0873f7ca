/*
 * Drives the menu through the messages its buttons would send, then checks PlayerPrefs, UI labels,
 * the camera and captured console output. Each test rebuilds the scene with Game.Load. Its
 * optional callback runs after the host is reset and before the level loads, so the PlayerPrefs or
 * SystemInfo values it sets are what the scene starts from. Output swaps the process-wide
 * Console.Out, so these tests rely on the assembly-wide setting that runs tests one at a time.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static GameObject Menu { get { return GameObject.Find("Menu"); } }
	static string Label(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }

	/// <summary>
	/// Runs the action with console output redirected into a string. The finally restores the
	/// previous writer even when the action or an assertion inside it throws, so later output is
	/// not lost.
	/// </summary>
	static string Output(Action action)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try { action(); } finally { Console.SetOut(console); }
		return output.ToString();
	}

	[Fact]
	public void ARunFromTheMenu()
	{
		Game.Load();
		// The runner is moved to z 5 before Play, so the distance counts from there: at z 15 the
		// label expects 10 meters, not 15.
		Game.Runner.transform.position = new Vector3(0, 0, 5);
		Menu.SendMessage("Play");
		Assert.Null(GameObject.Find("MainMenuPanel"));
		Assert.True(Game.Anim.GetBool("Start"));
		// Play is expected to leave gs at 4, one below the 5 that a first start stores (see the
		// settings theory below).
		Assert.Equal(4, PlayerPrefs.GetInt("gs"));
		Assert.NotNull(GameObject.Find("Skeleton"));
		Host.Run(2.1f);
		Assert.Null(GameObject.Find("Skeleton"));
		// Root motion is turned off so the animator cannot move the runner away from the position
		// set by hand.
		Game.Anim.applyRootMotion = false;
		Game.Runner.transform.position = new Vector3(0, 0, 15);
		Host.Frame();
		Assert.Equal("10 meters", Label("TextDistance"));
		// Hitting an obstacle ends the run: the dead menu's tween starts, the final distance is
		// shown and 10 is stored as the best distance.
		Scene.Trigger("Obstacle");
		Assert.True(GameObject.Find("DeadMenu").GetComponent<TweenPosition>().enabled);
		Assert.Equal("10 meters", Label("DistanceTraveled"));
		Assert.Equal(10, PlayerPrefs.GetInt("distance"));
		Menu.SendMessage("SFX", 0.25f);
		Menu.SendMessage("Music", 0.75f);
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("sfx"));
		Assert.Equal(0.75f, PlayerPrefs.GetFloat("msc"));
		// Two frames after MainMenu, the high score label is expected to read the stored 10.
		Menu.SendMessage("MainMenu");
		Host.Frame();
		Host.Frame();
		Assert.Equal("HighScore: 10", Label("HighScore"));
		// The link buttons are checked through the OpenURL lines they print, and Exit through
		// Host.quit.
		string links = Output(() => { Menu.SendMessage("RateUs"); Menu.SendMessage("Facebook"); Menu.SendMessage("Exit"); });
		Assert.Contains("OpenURL https://example.com/rate", links);
		Assert.Contains("OpenURL https://example.com/facebook", links);
		Assert.True(Host.quit);
	}

	[Theory]
	[InlineData(1, 4096, "Low")]
	[InlineData(2, 512, "Medium")]
	[InlineData(4, 512, "High")]
	[InlineData(4, 2048, "Very High")]
	[InlineData(8, 8192, "Low")]
	public void NewSettingsAreTheFreeVersionAndFitTheHardware(int processors, int memory, string level)
	{
		// The hardware values are set before the scene loads, so the first-start defaults are
		// chosen from them. For example, four processors give High with 512 MB and Very High with
		// 2048 MB, while the rows with one processor and 4096 MB and with 8 and 8192 both expect
		// Low.
		Game.Load(() => { SystemInfo.processorCount = processors; SystemInfo.systemMemorySize = memory; });
		Assert.True(PlayerPrefs.HasKey("vs") && PlayerPrefs.HasKey("rated") && PlayerPrefs.HasKey("distance"));
		Assert.Equal(0, PlayerPrefs.GetInt("vs"));
		Assert.Equal(5, PlayerPrefs.GetInt("gs"));
		Assert.Equal(level, PlayerPrefs.GetString("gph"));
	}

	[Fact]
	public void StoredSettingsStay()
	{
		// Values stored before loading must survive the first-start defaults, and the high score
		// label and graphics popup show them.
		Game.Load(() => { PlayerPrefs.SetInt("vs", 1); PlayerPrefs.SetInt("gs", 2); PlayerPrefs.SetString("gph", "High"); PlayerPrefs.SetInt("distance", 40); });
		Assert.Equal(1, PlayerPrefs.GetInt("vs"));
		Assert.Equal(2, PlayerPrefs.GetInt("gs"));
		Assert.Equal("High", PlayerPrefs.GetString("gph"));
		Assert.Equal("HighScore: 40", Label("HighScore"));
		Assert.Equal("High", GameObject.Find("GraphicsPopup").GetComponent<UIPopupList>().selection);
	}

	[Theory]
	[InlineData(1, "High", RenderingPath.VertexLit)]
	[InlineData(0, "Low", RenderingPath.Forward)]
	public void LevelManagerSetsTheRenderPathAndTogglesPause(int mode, string level, RenderingPath path)
	{
		// crm and gph decide the camera rendering path at load: crm 1 with High expects VertexLit,
		// crm 0 with Low expects Forward.
		Game.Load(() => { PlayerPrefs.SetInt("crm", mode); PlayerPrefs.SetString("gph", level); });
		Assert.Equal(path, Camera.main.renderingPath);
		// Resume is a toggle: the first call pauses with timeScale 0 and the second restores 1.
		GameObject.Find("LevelManager").SendMessage("Resume");
		Assert.Equal(0, Time.timeScale);
		GameObject.Find("LevelManager").SendMessage("Resume");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void AWrongUnlockCodeChangesNothing()
	{
		Game.Load();
		GameObject menu = Menu;
		// A rejected code leaves vs at 0, and the same Menu object is still found a frame later.
		GameObject.Find("Unlock").SendMessage("OnSubmit", "1234");
		Host.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("vs"));
		Assert.Same(menu, Menu);
	}

	[Fact]
	public void AnotherClipPlaysWhenOneEnds()
	{
		Game.Load();
		AudioSource music = GameObject.Find("Main Camera").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		// Running 0.1 s past the clip's length checks that music keeps playing after the first
		// clip ends.
		Host.Run(music.clip.length + 0.1f);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void AdDemoButtonsMakeTheirCalls()
	{
		// Only a bare camera carrying the ad demo is built, without the game scene. Between them,
		// the click at (20, 100) and the Escape key are expected to show a full-screen ad, destroy
		// the ads and quit.
		Host.Reset();
		new GameObject("Main Camera").AddComponent<AppFloodDemo>();
		string text = Output(() =>
		{
			Host.Frame();
			Host.Click(20, 100);
			Host.Frame();
			Host.Press(KeyCode.Escape);
			Host.Frame();
		});
		Assert.Contains("AppFlood.Initialize(APPFLOOD_APP_KEY_PLACEHOLDER, APPFLOOD_APP_SECRET_PLACEHOLDER, 0)", text);
		Assert.Contains("AppFlood.SetEventDelegate(Main Camera, AdClicked, Main Camera, AdClosed)", text);
		Assert.Contains("load finish, json:", text);
		Assert.Contains("AppFlood.ShowFullScreen()", text);
		Assert.Contains("AppFlood.Destroy()", text);
		Assert.True(Host.quit);
	}

	[Theory]
	[InlineData("Low", 6, RenderingPath.VertexLit, "Diffuse", false)]
	[InlineData("Medium", 7, RenderingPath.Forward, "Bumped Diffuse", false)]
	[InlineData("High", 8, RenderingPath.Forward, "Bumped Specular", false)]
	[InlineData("Very High", 9, RenderingPath.Forward, "Bumped Specular", true)]
	public void GraphicsLevelSetsQualityPathShadersAndBloom(string level, int quality, RenderingPath path, string shader, bool bloom)
	{
		// The starting level always differs from the level under test, so each expected value must
		// come from the GraphicsLevel call and not from the stored setting.
		Game.Load(() => PlayerPrefs.SetString("gph", level == "Very High" ? "Low" : "Very High"));
		// Each level maps to a quality index from 6 to 9. Only Low expects VertexLit and only Very
		// High turns bloom on. The first of the menu's three materials keeps Unlit/Texture while
		// the other two take the level's shader.
		Menu.SendMessage("GraphicsLevel", level);
		Assert.Equal(level, PlayerPrefs.GetString("gph"));
		Assert.Equal(quality, QualitySettings.GetQualityLevel());
		Assert.Equal(path, Camera.main.renderingPath);
		Menu menu = Menu.GetComponent<Menu>();
		Assert.Equal(new[] { "Unlit/Texture", shader, shader }, Array.ConvertAll(menu.materials, m => m.shader.name));
		Assert.Equal(bloom, Camera.main.GetComponent<MobileBloom>().enabled);
	}

	[Theory]
	[InlineData(20, 10, 20)]
	[InlineData(5, 10, 10)]
	public void PauseKeepsTheBetterDistance(int saved, int current, int best)
	{
		// On Pause the stored best is compared with the current run: saved 20 against 10 keeps 20,
		// and saved 5 against 10 stores 10.
		Game.Load(() => PlayerPrefs.SetInt("distance", saved));
		Menu.SendMessage("Play");
		Game.Anim.applyRootMotion = false;
		Game.Runner.transform.position = new Vector3(0, 0, current);
		Menu.SendMessage("Pause");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(best, PlayerPrefs.GetInt("distance"));
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void TheFreeVersionShowsAdsAndTheFullOneHidesTheBuyButton(int full)
	{
		// Load runs inside Output so ad calls made during startup are captured too. Over 60 s, vs
		// 0 must show both the banner and the full-screen ad and keep BuyFull, while vs 1 must
		// show neither and hide BuyFull.
		string ads = Output(() => { Game.Load(() => PlayerPrefs.SetInt("vs", full)); Host.Run(60); });
		Assert.Equal(full == 0, GameObject.Find("BuyFull") != null);
		Assert.Equal(full == 0, ads.Contains("AppFlood.ShowAFBannerView"));
		Assert.Equal(full == 0, ads.Contains("AppFlood.ShowFullScreen()"));
	}
}
