/*
 * Tests single scripts on bare objects built after Host.Reset, without loading the scene. Each
 * test builds the hierarchy it needs, sets the script's public fields, runs frames and checks the
 * transform, body, renderers, colliders, camera or counter the script changes.
 */
using UnityEngine;
using Xunit;

public class ToolTests
{
	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	[Fact]
	public void HeldKeysWalkTheCharacter()
	{
		Host.Reset();
		GameObject walker = new GameObject("Walker");
		walker.AddComponent<CharacterController>();
		walker.AddComponent<MovementScript>().speed = 4;
		// Right and W held for 1 s at speed 4 give 4 on both x and z, so each axis moves at full
		// speed and a diagonal is not scaled down.
		Host.held.Add(KeyCode.RightArrow);
		Host.held.Add(KeyCode.W);
		Host.Run(1);
		Assert.Equal(4, walker.transform.position.x, 3);
		Assert.Equal(4, walker.transform.position.z, 3);
	}

	[Fact]
	public void CameraStandsAtTheTargetPlusOffsetFacingIt()
	{
		Host.Reset();
		GameObject target = new GameObject("Target");
		new GameObject("Camera").AddComponent<AttachCamera>().target = target.transform;
		Host.Frame();
		// Moving the target to (3, 1, 7) puts the camera at (3, 6, 2), an offset of (0, 5, -5);
		// rising 5 over a horizontal 5 gives the 45° pitch.
		target.transform.position = new Vector3(3, 1, 7);
		Host.Frame();
		Transform cam = GameObject.Find("Camera").transform;
		Assert.Equal(new Vector3(3, 6, 2), cam.position);
		Assert.Equal(45, cam.eulerAngles.x, 3);
		Assert.Equal(0, cam.eulerAngles.y, 3);
	}

	[Fact]
	public void TrapFallsOnceThePlayerIsNear()
	{
		Host.Reset();
		GameObject player = new GameObject("Player");
		GameObject trap = new GameObject("Trap");
		Rigidbody body = trap.AddComponent<Rigidbody>();
		body.isKinematic = true;
		trap.AddComponent<Trap>().player = player.transform;
		trap.GetComponent<Trap>().distance = 3;
		// With the trap at the origin and distance 3, the player 5 away leaves the body kinematic
		// and asleep, and at 2 away it is released.
		player.transform.position = new Vector3(0, 0, 5);
		Host.Frame();
		Assert.True(body.isKinematic && body.sleeping);
		player.transform.position = new Vector3(0, 0, 2);
		Host.Frame();
		Assert.False(body.isKinematic || body.sleeping);
	}

	[Fact]
	public void ChildRenderersAreHidden()
	{
		Host.Reset();
		GameObject root = new GameObject("Root");
		// A direct child and a grandchild's skinned renderer must both be hidden, so the whole
		// hierarchy is covered.
		Renderer first = Child(root, "A").AddComponent<Renderer>(), second = Child(Child(root, "B"), "C").AddComponent<SkinnedMeshRenderer>();
		root.AddComponent<TurnOffRenders>();
		Host.Frame();
		Assert.False(first.enabled || second.enabled);
	}

	[Fact]
	public void ChildCollidersStayDisabled()
	{
		Host.Reset();
		GameObject root = new GameObject("Root");
		Collider collider = Child(root, "A").AddComponent<Collider>();
		root.AddComponent<TurnOffComponents>();
		Host.Frame();
		Assert.False(collider.enabled);
		// Re-enabling the collider by hand is undone on the next frame, so colliders are disabled
		// every frame, not just at start.
		collider.enabled = true;
		Host.Frame();
		Assert.False(collider.enabled);
	}

	[Fact]
	public void TickingCalculeazaCountsTriangles()
	{
		Host.Reset();
		GameObject root = new GameObject("Root");
		// 36 and 6 indices are 12 and 2 triangles, so the count is 14. It appears only after
		// Calculeaza is set, and the flag is then cleared.
		Child(root, "Cube").AddComponent<MeshFilter>().sharedMesh = new Mesh { triangles = new int[36] };
		Child(root, "Quad").AddComponent<MeshFilter>().sharedMesh = new Mesh { triangles = new int[6] };
		Triangles count = root.AddComponent<Triangles>();
		Host.Frame();
		Assert.Equal(0, count.Tris);
		count.Calculeaza = true;
		Host.Frame();
		Assert.Equal(14, count.Tris);
		Assert.False(count.Calculeaza);
	}

	[Fact]
	public void ViewportSpansTheCornersAsTheSourceCameraSeesThem()
	{
		Host.Reset();
		// A 1000 by 500 screen with orthographic size 5 shows 20 by 10 units around the origin.
		// Corner x −4 maps to (−4 + 10) / 20 = 0.3 and 4 to 0.7; y 2 maps to 0.7 and −2 to 0.3.
		// That gives the rect (0.3, 0.3, 0.4, 0.4), and orthographic size 4 is fullSize 10 times
		// the 0.4 height.
		Screen.width = 1000;
		Screen.height = 500;
		GameObject source = new GameObject("Source");
		source.AddComponent<Camera>().orthographicSize = 5;
		GameObject topLeft = new GameObject("TopLeft"), bottomRight = new GameObject("BottomRight");
		topLeft.transform.position = new Vector3(-4, 2, 0);
		bottomRight.transform.position = new Vector3(4, -2, 0);
		GameObject view = new GameObject("View");
		Camera cam = view.AddComponent<Camera>();
		UIViewport viewport = view.AddComponent<UIViewport>();
		viewport.sourceCamera = source.GetComponent<Camera>();
		viewport.topLeft = topLeft.transform;
		viewport.bottomRight = bottomRight.transform;
		viewport.fullSize = 10;
		Host.Frame();
		Assert.Equal(new Rect(0.3f, 0.3f, 0.4f, 0.4f), cam.rect);
		Assert.Equal(4, cam.orthographicSize, 4);
	}
}
