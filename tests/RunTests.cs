/*
 * Checks the runner's controls, move choice, triggers, level generation and camera in the loaded
 * scene. Most tests call Game.Ahead to hold the runner in Run with root motion off and place an
 * obstacle box a known distance ahead. They then press a key or feed touches and read the Animator
 * bools and match-target values that result. Host.Frame advances one frame and Host.Run a span of
 * seconds, so the order of presses, frames and Play calls matters.
 */
using System;
using UnityEngine;
using Xunit;

public class RunTests
{
	static CharacterControl Control { get { return Game.Runner.GetComponent<CharacterControl>(); } }
	static GameObject[] Pieces() { return GameObject.FindGameObjectsWithTag("Piece"); }

	/// <summary>
	/// Compares with a tolerance of 1e-4, since positions come from float sums and Vector3 equality
	/// here is exact.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 1e-4f, expected + " != " + actual);
	}

	[Fact]
	public void KeysSteerTheRunner()
	{
		Game.Load();
		// A box 1 high whose near face is 1.9 ahead makes W choose Jump2, as in the theory below;
		// S then sets SlideAndRoll.
		Game.Ahead(1.9f, 1, 0.05f);
		Host.Press(KeyCode.W);
		Host.Frame();
		Assert.True(Game.Anim.GetBool("Jump2"));
		Host.Press(KeyCode.S);
		Host.Frame();
		Assert.True(Game.Anim.GetBool("SlideAndRoll"));
		// Space toggles between Stop and Run, and each press gets 0.5 s for the state to change.
		foreach (string state in new[] { "Stop", "Run", "Stop" })
		{
			Host.Press(KeyCode.Space);
			Host.Run(0.5f);
			Assert.True(Game.Anim.GetCurrentAnimatorStateInfo(0).IsName(state), state);
		}
	}

	/// <summary>
	/// Turns Keyboard off so touches are read, then gives a Began touch at from and an Ended touch
	/// at to on the next frame.
	/// </summary>
	static Touch_info Swipe(Vector2 from, Vector2 to)
	{
		Touch_info touch = GameObject.Find("Input").GetComponent<Touch_info>();
		touch.Keyboard = false;
		Host.touches = new[] { new Touch { phase = TouchPhase.Began, position = from } };
		Host.Frame();
		Host.touches = new[] { new Touch { phase = TouchPhase.Ended, position = to } };
		Host.Frame();
		return touch;
	}

	[Fact]
	public void TouchesSteerTheRunner()
	{
		Game.Load();
		Game.Ahead(5, 1, 0.05f);
		Swipe(new Vector2(500, 500), new Vector2(520, 800));
		Assert.True(Game.Anim.GetBool("Jump"));
		// A move of 60 by 80 counts as a tap, which is expected to set Stop.
		Swipe(new Vector2(500, 500), new Vector2(560, 580));
		Assert.True(Game.Anim.GetBool("Stop"));
	}

	/// <summary>
	/// The rows trace the rule: the axis with the larger movement wins, a tie such as (200, 200)
	/// goes to the horizontal swipe, and 60 by 80 pixels is still a tap while 300 on one axis is a
	/// swipe.
	/// </summary>
	[Theory]
	[InlineData(0, 300, Touch_info.gest.swipeUp)]
	[InlineData(0, -300, Touch_info.gest.swipeDown)]
	[InlineData(-300, 0, Touch_info.gest.swipeLeft)]
	[InlineData(300, 0, Touch_info.gest.swipeRight)]
	[InlineData(200, 200, Touch_info.gest.swipeRight)]
	[InlineData(60, -80, Touch_info.gest.tap)]
	public void TheLargerAxisGivesTheGesture(float dx, float dy, Touch_info.gest expected)
	{
		Game.Load();
		Assert.Equal(expected, Swipe(new Vector2(900, 500), new Vector2(900 + dx, 500 + dy)).Rezultat);
	}

	/// <summary>
	/// With height 1 and depth 0.05, a box 2.5 ahead gives the plain Jump, 1.9 gives Jump2, 1.59
	/// Jump3, 1.5 Jump4, 0.7 Jump5 and 0.3 Jump again. Boxes 0.3 or 0.45 high give JumpUpLow, 0.6
	/// JumpUpMedium and 1.2 JumpUpHigh.
	/// </summary>
	[Theory]
	[InlineData(1.9f, 1, 0.05f, "Jump2")]
	[InlineData(1.59f, 1, 0.05f, "Jump3")]
	[InlineData(1.5f, 1, 0.05f, "Jump4")]
	[InlineData(0.7f, 1, 0.05f, "Jump5")]
	[InlineData(0.3f, 1, 0.05f, "Jump")]
	[InlineData(1.83f, 0.9f, 0.5f, "Jump2")]
	[InlineData(1.6f, 0.3f, 0.01f, "JumpUpLow")]
	[InlineData(1.7f, 0.45f, 0.01f, "JumpUpLow")]
	[InlineData(1.0f, 0.6f, 0.01f, "JumpUpMedium")]
	[InlineData(1.0f, 1.2f, 0.01f, "JumpUpHigh")]
	[InlineData(2.5f, 1, 0.05f, "Jump")]
	public void SwipeUpPicksTheMoveThatFitsTheObstacle(float distance, float height, float depth, string move)
	{
		Game.Load();
		Game.Ahead(distance, height, depth);
		Host.Press(KeyCode.UpArrow);
		Host.Frame();
		// FindAll over every move bool must return only the expected one, so no other move may be
		// set alongside it.
		Assert.Equal(new[] { move }, Array.FindAll(Scene.States, Game.Anim.GetBool));
	}

	[Fact]
	public void MoveStatesClearTheirBoolAndMatchTheirTarget()
	{
		Game.Load();
		Transform fence = Game.Ahead(1.9f, 1, 0.05f).transform;
		Host.Press(KeyCode.W);
		Host.Frame();
		Animator anim = Game.Anim;
		// Entering Jump2 at 30% must clear its bool and set a match target 0.17 above the fence
		// top (box centre plus half its height of 1), at the fence's centre z. The target is for
		// the right hand, between 0.25 and 0.392 of the clip.
		anim.Play("Jump2", 0, 0.3f);
		Host.Frame();
		Assert.False(anim.GetBool("Jump2"));
		Near(new Vector3(0, fence.position.y + 0.5f + 0.17f, fence.position.z), anim.matchPosition);
		Assert.Equal(AvatarTarget.RightHand, anim.matchBodyPart);
		Assert.Equal(0.25f, anim.matchStart);
		Assert.Equal(0.392f, anim.matchEnd);
		// During the move the main collider is off and the extra colliders are on; back in Run
		// they swap back.
		Assert.False(Control.mainCollider.enabled);
		Assert.All(Control.colliders, c => Assert.True(c.enabled));
		anim.Play("Run");
		// Gravity is switched off by hand first, so the assertion below proves that returning to
		// Run turns it on again.
		Game.Runner.GetComponent<Rigidbody>().useGravity = false;
		Host.Frame();
		Assert.True(Control.mainCollider.enabled);
		Assert.All(Control.colliders, c => Assert.False(c.enabled));
		Assert.True(Game.Runner.GetComponent<Rigidbody>().useGravity);

		Game.Runner.transform.position = new Vector3(0, 1, 5);
		// From (0, 1, 5), a block 0.3 high and 1.6 ahead gives JumpUpLow. Its match z is the
		// block's near face (centre minus half the 0.01 depth) plus 0.05.
		Transform block = Game.Ahead(1.6f, 0.3f, 0.01f).transform;
		Host.Press(KeyCode.W);
		Host.Frame();
		anim.Play("JumpUpLow", 0, 0.3f);
		Host.Frame();
		Near(new Vector3(0, 1.4f, block.position.z - 0.005f + 0.05f), anim.matchPosition);
	}

	[Fact]
	public void AFlipOverAGapFallsFallDetectsGroundOnlyWhenNearAndRollClearsIt()
	{
		Game.Load();
		// Late in JumpDownFlip with the runner at height 1, Fall is expected to be set. In Fall,
		// ground counts as detected at height 0.1 but not at 1, and Roll clears it.
		Game.Anim.Play("JumpDownFlip", 0, 0.7f);
		Game.Runner.transform.position = new Vector3(0, 1, 0);
		Host.Frame();
		Assert.True(Game.Anim.GetBool("Fall"));
		Game.Anim.Play("Fall");
		Host.Frame();
		Assert.False(Game.Anim.GetBool("DetectedGround"));
		Game.Runner.transform.position = new Vector3(0, 0.1f, 0);
		Host.Frame();
		Assert.True(Game.Anim.GetBool("DetectedGround"));
		Game.Anim.Play("Roll");
		Host.Frame();
		Assert.False(Game.Anim.GetBool("DetectedGround"));
	}

	[Fact]
	public void FeetStepOncePerContactAndCollisionsSoundTheImpact()
	{
		Game.Load();
		AudioSource source = Game.Runner.GetComponent<AudioSource>();
		// A footstep already plays at load. A frame with no change plays none, while lifting the
		// runner to 0.5 and setting it down plays one, so each new contact gives one step.
		Assert.Same(Control.footstepClip, source.lastOneShot);
		source.lastOneShot = null;
		Host.Frame();
		Assert.Null(source.lastOneShot);
		Game.Runner.transform.position = new Vector3(0, 0.5f, 0);
		Host.Frame();
		Game.Runner.transform.position = Vector3.zero;
		Host.Frame();
		Assert.Same(Control.footstepClip, source.lastOneShot);
		// A collision plays the impact clip at volume 0.4, matching its 0.4 relative velocity.
		Game.Runner.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, 0.4f, 0) });
		Assert.Same(Control.impactClip, source.lastOneShot);
		Assert.Equal(0.4f, source.lastVolume);
	}

	[Fact]
	public void TriggersKillPlayAndGenerate()
	{
		Game.Load();
		Game.Anim.Play("Run");
		Host.Frame();
		// Scene.Trigger sends the runner into a tagged trigger; an Audio one hands its clip to
		// audioSource2 and starts it.
		GameObject audio = Scene.Trigger("Audio");
		Assert.Same(audio.GetComponent<AudioInfo>().clip, Control.audioSource2.clip);
		Assert.True(Control.audioSource2.isPlaying);

		// A Generate gate at x 1 adds one piece to the two at start, moves the runner to the
		// gate's x and is destroyed.
		GameObject generate = new GameObject("Gate") { tag = "Generate" };
		generate.transform.position = new Vector3(1, 0, 0.5f);
		Game.Runner.SendMessage("OnTriggerEnter", generate.AddComponent<Collider>());
		Host.Frame();
		Assert.Equal(3, Pieces().Length);
		Assert.Equal(1, Game.Runner.transform.position.x);
		Assert.Null(GameObject.Find("Gate"));

		// An obstacle hit while no move aims at it kills: the obstacle is deactivated, a death
		// effect spawned, the mesh hidden, camera control stopped and the dead menu tweened in.
		GameObject obstacle = Scene.Trigger("Obstacle");
		Host.Frame();
		Assert.False(obstacle.activeSelf);
		Assert.NotNull(GameObject.Find("DeathEffect(Clone)"));
		Assert.False(Control.skinndedMesh.enabled);
		Assert.False(GameObject.Find("Main Camera").GetComponent<CameraControl>().enabled);
		Assert.True(GameObject.Find("DeadMenu").GetComponent<TweenPosition>().enabled);
	}

	[Fact]
	public void AnObstacleAimedAtByAnAssistedMoveDoesNotKillButTheNextOneDoes()
	{
		Game.Load();
		// After W picks Jump2 for this box, the first obstacle trigger is spared. Once the move
		// has played and Run resumes, the next trigger kills.
		Game.Ahead(1.9f, 1, 0.05f);
		Host.Press(KeyCode.W);
		Host.Frame();
		Assert.True(Scene.Trigger("Obstacle").activeSelf);
		Assert.True(Control.skinndedMesh.enabled);
		Game.Anim.Play("Jump2");
		Host.Frame();
		Game.Anim.Play("Run");
		Host.Frame();
		Assert.False(Scene.Trigger("Obstacle").activeSelf);
		Assert.False(Control.skinndedMesh.enabled);
	}

	[Fact]
	public void LevelBuildsItselfPieceAfterPiece()
	{
		// Seed 7 makes the module choices repeatable. The 30 rounds must produce at least one
		// obstacle piece, one raised piece and one plain piece.
		Game.Load(() => UnityEngine.Random.seed = 7);
		Assert.Equal(2, Pieces().Length);
		Module module = GameObject.Find("Level").GetComponent<Module>();
		int obstacles = 0, raised = 0, plain = 0;
		for (int i = 0; i < 30; i++)
		{
			Host.Run(0.5f);
			// The anchor is the last piece's end before Generate. The new piece is the parent of
			// the updated lastPos and is expected at the anchor plus its module's delta.
			Vector3 anchor = module.lastPos.position;
			int fillers = Array.FindAll(GameObject.FindGameObjectsWithTag("Obstacle"), o => o.name == "Filler(Clone)").Length;
			Scene.Trigger("Generate");
			Transform piece = module.lastPos.parent;
			Vector3 expected = anchor + module.Modules[module.index].delta;
			GameObject[] filler = Array.FindAll(GameObject.FindGameObjectsWithTag("Obstacle"), o => o.name == "Filler(Clone)");
			GameObject obstacle = Array.Find(GameObject.FindGameObjectsWithTag("Obstacle"), o => o.transform.parent == piece);
			// A new Filler means a raised piece: the piece is lifted by the filler's height, taken
			// from module.heights, and the filler is centred half that height above the anchor.
			// Otherwise any obstacle sits 2 before the piece's end.
			if (filler.Length > fillers)
			{
				Transform entry = filler[filler.Length - 1].transform;
				Near(expected + new Vector3(0, entry.localScale.y, 0), piece.position);
				Near(anchor + new Vector3(0, entry.localScale.y / 2, 0), entry.position);
				Assert.Contains(entry.localScale.y, module.heights);
				raised++;
			}
			else
			{
				Near(expected, piece.position);
				if (obstacle != null) { Near(module.lastPos.position - new Vector3(0, 0, 2), obstacle.transform.position); obstacles++; }
				else plain++;
			}
		}
		Assert.True(obstacles > 0 && raised > 0 && plain > 0);
		// 32 is the 2 start pieces plus one per round.
		Assert.Equal(32, Pieces().Length);

		// Setting index and Instantiaza places module 3 at lastPos plus its delta. After the piece
		// is moved to zero, Recalculeaza puts it back, and both flags are cleared after their
		// frame.
		module.index = 3;
		module.Instantiaza = true;
		Host.Frame();
		Transform placed = Pieces()[32].transform;
		Near(module.lastPos.position + module.Modules[3].delta, placed.position);
		placed.position = Vector3.zero;
		module.Recalculeaza = true;
		Host.Frame();
		Near(module.lastPos.position + module.Modules[3].delta, placed.position);
		Assert.False(module.Instantiaza || module.Recalculeaza);
	}

	[Fact]
	public void GenerateHandsOldPiecesToDestroyAndTheRunGoesOn()
	{
		Game.Load();
		GameObject.Find("Menu").SendMessage("Play");
		Scene.Trigger("Generate");
		float z = Game.Runner.transform.position.z;
		// After 5.5 s the piece count is 3 again and the runner is more than 20 further on, so
		// pieces are dropped as new ones come and the run continues.
		Host.Run(5.5f);
		Assert.Equal(3, Pieces().Length);
		Assert.True(Game.Runner.transform.position.z > z + 20);
	}

	[Fact]
	public void CameraFollowsTheRunner()
	{
		Game.Load();
		Transform cam = GameObject.Find("Main Camera").transform, runner = Game.Runner.transform;
		Transform probe = new GameObject("Probe").transform;
		// A probe at the camera looking at the runner gives the angles the camera is expected to
		// start with.
		probe.position = cam.position;
		probe.LookAt(runner.position);
		Assert.Equal(probe.eulerAngles, cam.eulerAngles);
		GameObject.Find("Menu").SendMessage("Play");
		while (runner.position.z <= cam.position.z) Host.Frame();
		Host.Frame();
		Assert.Equal(new Vector3(20, 295, 0), cam.eulerAngles);
		Game.Anim.applyRootMotion = false;
		// With the runner moved to x 2 and y 0.05, the camera matches its z at once and ignores
		// the small height change. Its x eases toward 6: between 4.001 and 5.9 after one frame,
		// and 6 after 3 s. At runner height 0.5 the camera rises to 3.
		runner.position = new Vector3(2, 0.05f, runner.position.z);
		float y = cam.position.y;
		Host.Frame();
		Assert.Equal(runner.position.z, cam.position.z);
		Assert.Equal(y, cam.position.y);
		Assert.InRange(cam.position.x, 4.001f, 5.9f);
		Host.Run(3);
		Assert.Equal(6, cam.position.x, 2);
		runner.position = new Vector3(2, 0.5f, runner.position.z);
		Host.Frame();
		Assert.Equal(3, cam.position.y, 4);
	}
}
