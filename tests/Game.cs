using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's runner scene afresh, as the example does.</summary>
static class Game
{
	public static void Load(Action before = null)
	{
		Host.Reset();
		if (before != null) before();
		Host.levels[0] = Scene.Build;
		Application.LoadLevel(0);
		Host.Frame();
		Host.Frame();
	}

	public static GameObject Runner { get { return GameObject.Find("Runner"); } }
	public static Animator Anim { get { return Runner.GetComponent<Animator>(); } }

	/// <summary>The runner in Run, held in place, with a box on the obstacle layer whose near face is that far ahead.</summary>
	public static GameObject Ahead(float distance, float height, float depth)
	{
		Anim.Play("Run");
		Anim.applyRootMotion = false;
		Host.Frame();
		GameObject box = new GameObject("Ahead") { layer = 10, tag = "Obstacle" };
		box.AddComponent<Collider>();
		box.transform.localScale = new Vector3(3, height, depth);
		box.transform.position = Runner.transform.position + new Vector3(0, height / 2, distance + depth / 2);
		return box;
	}
}
