// The runner scene, level 0, built from code and wired as the inspector would wire it. Every
// prefab, clip and material is a blank placeholder: there is no art.
using UnityEngine;

public static class Scene
{
	/// <summary>The runner's Animator states and the bools that the scripts set.</summary>
	public static readonly string[] States = { "Idle", "Run", "Jump", "Jump2", "Jump3", "Jump4", "Jump5", "JumpUpLow", "JumpUpMedium", "JumpUpHigh",
		"JumpDownLow", "JumpDownFlip", "Dive", "SlideAndRoll", "Slide", "Fall", "Roll", "Stop" };
	static readonly string[] Bools = { "Start", "Resume", "DetectedGround", "Jump", "Jump2", "Jump3", "Jump4", "Jump5", "JumpUpLow", "JumpUpMedium",
		"JumpUpHigh", "JumpDownLow", "JumpDownFlip", "Dive", "SlideAndRoll", "Slide", "Fall", "Stop" };

	public static void Build()
	{
		GameObject cameraObject = Make("Main Camera", new Vector3(4, 2.5f, 8), Vector3.one);
		cameraObject.tag = "MainCamera";
		Camera cam = cameraObject.AddComponent<Camera>();
		cameraObject.AddComponent<MobileBloom>();
		CameraControl follow = cameraObject.AddComponent<CameraControl>();
		follow.Intro = true;
		BackgroundMusic music = cameraObject.AddComponent<BackgroundMusic>();
		music.source = cameraObject.AddComponent<AudioSource>();
		music.clips = new[] { Clip("Track1", 40), Clip("Track2", 55), Clip("Track3", 70) };

		GameObject runner = Make("Runner", Vector3.zero, Vector3.one);
		Animator anim = runner.AddComponent<Animator>();
		anim.Play("Idle");
		runner.AddComponent<AudioSource>();
		AudioSource second = runner.AddComponent<AudioSource>();
		runner.AddComponent<Rigidbody>();
		Collider mainCollider = runner.AddComponent<Collider>();
		Collider[] boxes = { runner.AddComponent<Collider>(), runner.AddComponent<Collider>() };
		SkinnedMeshRenderer mesh = runner.AddComponent<SkinnedMeshRenderer>();
		CharacterControl control = runner.AddComponent<CharacterControl>();
		runner.AddComponent<RunnerHost>();
		follow.mainCharacter = runner.transform;

		Make("Input", Vector3.zero, Vector3.one).AddComponent<Touch_info>().Keyboard = true;

		GameObject level = Make("Level", new Vector3(0, 0, -2), Vector3.one);
		Module module = level.AddComponent<Module>();
		level.AddComponent<Destroy>();
		module.Player = runner.transform;
		module.lastPos = level.transform;
		module.heights = new[] { 0.3f, 0.35f, 0.4f, 0.45f, 0.5f, 0.6f, 0.7f, 0.9f, 1.2f };
		module.Modules = new Module_info[14];
		for (int i = 0; i < 14; i++)
		{
			GameObject piece = Make("Piece" + i, Vector3.zero, Vector3.one);
			piece.tag = "Piece";
			float length = 10 + i;
			Make("Ground", new Vector3(0, -0.5f, length / 2), new Vector3(3, 1, length), piece).AddComponent<Collider>().gameObject.layer = 9;
			Make("_info", new Vector3(0, 0, length), Vector3.one, piece);
			module.Modules[i] = new Module_info { Module = Host.Prefab(piece), delta = new Vector3(0, 0, 0.5f) };
		}
		Vector3[] obstacles = { new Vector3(3, 1, 0.05f), new Vector3(3, 0.8f, 0.05f), new Vector3(3, 1.2f, 0.08f), new Vector3(3, 0.9f, 0.5f), new Vector3(3, 1, 0.3f),
			new Vector3(3, 0.3f, 0.01f), new Vector3(3, 0.45f, 0.01f), new Vector3(3, 0.6f, 0.01f), new Vector3(3, 1.2f, 0.01f), new Vector3(3, 0.35f, 0.01f) };
		module.Obstacles = new GameObject[obstacles.Length];
		for (int i = 0; i < obstacles.Length; i++) module.Obstacles[i] = Host.Prefab(Obstacle("Obstacle" + i, obstacles[i]));
		module.x = Host.Prefab(Obstacle("Filler", Vector3.one)).transform;

		GameObject menuObject = Make("Menu", Vector3.zero, Vector3.one);
		Menu menu = menuObject.AddComponent<Menu>();
		menu.gameSessions = Label("GameSessions");
		menu.HighScore = Label("HighScore");
		menu.DistanceTraveled = Label("DistanceTraveled");
		menu.TextDistance = Label("TextDistance").gameObject;
		menu.TextDistance.SetActive(false);
		menu.BuyFullButton = Make("BuyFullButton", Vector3.zero, Vector3.one);
		menu.buyFull = Make("BuyFull", Vector3.zero, Vector3.one);
		menu.MainMenuPanel = Make("MainMenuPanel", Vector3.zero, Vector3.one);
		menu.DeadMenu = Make("DeadMenu", Vector3.zero, Vector3.one).AddComponent<TweenPosition>();
		menu.DeadMenu.enabled = false;
		menu.cam = cam;
		menu.caracter = runner;
		menu.schelet = Make("Skeleton", Vector3.zero, Vector3.one);
		menu.schelet.AddComponent<Animator>();
		menu.schelet.SetActive(false);
		menu.urlToLoad = "https://example.com/rate";
		menu.FacebookLink = "https://example.com/facebook";
		menu.full = "Full version";
		menu.materials = new[] { new Material(Shader.Find("Diffuse")), new Material(Shader.Find("Diffuse")), new Material(Shader.Find("Diffuse")) };
		menu.popUpList = Make("GraphicsPopup", Vector3.zero, Vector3.one).AddComponent<UIPopupList>();

		LevelManager_GUI manager = Make("LevelManager", Vector3.zero, Vector3.one).AddComponent<LevelManager_GUI>();
		Make("Unlock", Vector3.zero, Vector3.one).AddComponent<Unlock>();

		control.colliders = boxes;
		control.mainCollider = mainCollider;
		control.MANAGER = manager;
		control.anim = anim;
		control.DeathAnim = Host.Prefab(new GameObject("DeathEffect"));
		control.CheckAnim = Host.Prefab(new GameObject("Check"));
		control.impactClip = Clip("Impact", 0.5f);
		control.footstepClip = Clip("Footstep", 0.2f);
		control.audioSource2 = second;
		control.skinndedMesh = mesh;
		control.cam = cam;
		control.mod = module;
	}

	/// <summary>The runner enters a new trigger with that tag at its position.</summary>
	public static GameObject Trigger(string tag)
	{
		GameObject runner = GameObject.Find("Runner");
		GameObject trigger = Make("Trigger", runner.transform.position, Vector3.one);
		trigger.tag = tag;
		Collider collider = trigger.AddComponent<Collider>();
		if (tag == "Audio") trigger.AddComponent<AudioInfo>().clip = Clip("Zone", 3);
		runner.SendMessage("OnTriggerEnter", collider);
		return trigger;
	}

	public static string Status()
	{
		Animator anim = GameObject.Find("Runner").GetComponent<Animator>();
		AnimatorStateInfo state = anim.GetCurrentAnimatorStateInfo(0);
		string line = string.Format("t={0:F1} timeScale={1} state={2} bools=[", Time.time, Time.timeScale, System.Array.Find(States, state.IsName));
		line += string.Join(",", System.Array.FindAll(Bools, anim.GetBool)) + "]";
		GameObject distance = GameObject.Find("TextDistance");
		AudioSource music = GameObject.Find("Main Camera").GetComponent<AudioSource>();
		return line + string.Format(" distance=\"{0}\" best={1} pieces={2} music={3}", distance == null ? "" : distance.GetComponent<UILabel>().text,
			PlayerPrefs.GetInt("distance"), GameObject.FindGameObjectsWithTag("Piece").Length, music.isPlaying ? music.clip.name : "none");
	}

	static GameObject Make(string name, Vector3 position, Vector3 scale, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = position;
		go.transform.localScale = scale;
		return go;
	}

	static GameObject Obstacle(string name, Vector3 scale)
	{
		GameObject go = Make(name, Vector3.zero, scale);
		go.tag = "Obstacle";
		go.layer = 10;
		go.AddComponent<Collider>();
		return go;
	}

	static UILabel Label(string name)
	{
		return Make(name, Vector3.zero, Vector3.one).AddComponent<UILabel>();
	}

	static AudioClip Clip(string name, float length)
	{
		return new AudioClip { name = name, length = length };
	}
}

/// <summary>
/// The host's part of the runner, which its Animator controller does in the engine: "Start" puts
/// it from Idle into Run, "Stop" from Run into Stop, "Resume" from Stop back into Run, and while
/// in Run its root motion carries it forward.
/// </summary>
public class RunnerHost : MonoBehaviour
{
	public float speed = 5;

	void Update()
	{
		Animator anim = GetComponent<Animator>();
		AnimatorStateInfo state = anim.GetCurrentAnimatorStateInfo(0);
		if (state.IsName("Idle") && anim.GetBool("Start")) anim.Play("Run");
		else if (state.IsName("Run") && anim.GetBool("Stop")) anim.Play("Stop");
		else if (state.IsName("Stop") && anim.GetBool("Resume")) anim.Play("Run");
		else if (state.IsName("Run") && anim.applyRootMotion) transform.position += Vector3.forward * speed * Time.deltaTime;
	}
}
