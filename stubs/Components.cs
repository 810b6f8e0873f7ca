// Stand-in for the Unity engine's (UnityEngine) built-in components and services: Animator, audio,
// camera, colliders and raycasts, input, saved prefs, screen, application and quality settings.
// Nothing is drawn, heard or simulated: each member keeps the state that the scripts read back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AvatarTarget { Root, LeftFoot, RightFoot, LeftHand, RightHand }
	public enum AvatarIKGoal { LeftFoot, RightFoot }
	public enum RenderingPath { UsePlayerSettings = -1, VertexLit, Forward }
	public enum TouchPhase { Began, Ended, Canceled }
	public enum KeyCode { Space, Escape, UpArrow, DownArrow, LeftArrow, RightArrow, A, D, S, W }

	public struct MatchTargetWeightMask
	{
		public MatchTargetWeightMask(Vector3 positionXYZWeight, float rotationWeight) { }
	}

	public struct AnimatorStateInfo
	{
		public int nameHash;
		public float normalizedTime;
		public bool IsName(string name) { return nameHash == Animator.StringToHash("Base Layer." + name); }
	}

	public struct AnimationInfo { }

	/// <summary>
	/// Bool parameters and a current state that the host sets with Play: there is no controller,
	/// so transitions and root motion are the host's. MatchTarget is remembered, not played.
	/// </summary>
	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		AnimatorStateInfo state;
		public bool applyRootMotion = true;
		public bool isMatchingTarget;
		/// <summary>The last MatchTarget call.</summary>
		public Vector3 matchPosition;
		public AvatarTarget matchBodyPart;
		public float matchStart, matchEnd;

		public static int StringToHash(string name) { return name.GetHashCode(); }

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool value; return bools.TryGetValue(name, out value) && value; }

		public void Play(string stateName, int layer = -1, float normalizedTime = 0)
		{
			state = new AnimatorStateInfo { nameHash = StringToHash("Base Layer." + stateName), normalizedTime = normalizedTime };
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return state; }
		public bool IsInTransition(int layerIndex) { return false; }
		public Vector3 GetIKPosition(AvatarIKGoal goal) { return transform.position; }

		public void MatchTarget(Vector3 matchPosition, Quaternion matchRotation, AvatarTarget targetBodyPart, MatchTargetWeightMask weightMask, float startNormalizedTime, float targetNormalizedTime)
		{
			this.matchPosition = matchPosition;
			matchBodyPart = targetBodyPart;
			matchStart = startNormalizedTime;
			matchEnd = targetNormalizedTime;
			isMatchingTarget = true;
		}

		public void InterruptMatchTarget(bool completeMatch) { isMatchingTarget = false; }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float startedAt = float.NegativeInfinity;
		/// <summary>The last PlayOneShot call.</summary>
		public AudioClip lastOneShot;
		public float lastVolume;

		public void Play() { startedAt = Time.time; }
		public bool isPlaying { get { return clip != null && Time.time < startedAt + clip.length; } }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) { lastOneShot = clip; lastVolume = volumeScale; }
	}

	public class Camera : Behaviour
	{
		public RenderingPath renderingPath = RenderingPath.UsePlayerSettings;
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		public static Camera main
		{
			get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go == null ? null : go.GetComponent<Camera>(); }
		}

		public void ResetAspect() { }

		/// <summary>A plain orthographic view along z, centred on the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			float pixels = Screen.height / 2f / orthographicSize;
			return new Vector3(Screen.width / 2f + d.x * pixels, Screen.height / 2f + d.y * pixels, d.z);
		}
	}

	public class Collider : Behaviour { }

	public class CharacterController : Collider
	{
		public bool SimpleMove(Vector3 speed)
		{
			transform.position += speed * Time.deltaTime;
			return true;
		}
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true, isKinematic;
		/// <summary>A body at rest sleeps until it is woken.</summary>
		public bool sleeping = true;
		public void WakeUp() { sleeping = false; }
	}

	public class Renderer : Behaviour { }
	public class SkinnedMeshRenderer : Renderer { }

	public class Mesh : Object
	{
		public int[] triangles = new int[0];
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; }
	}

	public struct RaycastHit
	{
		public float distance;
		public Vector3 point;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		/// <summary>Hits the nearest enabled collider of an active object on a layer of the mask; each collider is a box at its transform.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = distance;
			bool found = false;
			foreach (GameObject go in Host.scene)
			{
				if (!go.activeInHierarchy || (layerMask & 1 << go.layer) == 0) continue;
				Collider c = go.GetComponent<Collider>();
				float near;
				if (c != null && c.enabled && Box(ray, go.transform.position, go.transform.localScale, out near) && near <= best)
				{
					best = near;
					found = true;
					hitInfo = new RaycastHit { distance = near, point = ray.origin + ray.direction * near, collider = c };
				}
			}
			return found;
		}

		static bool Box(Ray ray, Vector3 centre, Vector3 size, out float near)
		{
			near = 0;
			float far = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i], min = centre[i] - Math.Abs(size[i]) / 2, max = centre[i] + Math.Abs(size[i]) / 2;
				if (d == 0) { if (o < min || o > max) return false; continue; }
				float a = (min - o) / d, b = (max - o) / d;
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
				if (near > far) return false;
			}
			return true;
		}
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		public static Touch[] touches { get { return Host.touches; } }
		public static bool GetKeyDown(KeyCode key) { return Host.pressed.Contains(key); }

		/// <summary>"Horizontal" and "Vertical" from the held arrows or WASD: -1, 0 or 1.</summary>
		public static float GetAxis(string axisName)
		{
			bool horizontal = axisName == "Horizontal";
			return (Held(horizontal ? KeyCode.RightArrow : KeyCode.UpArrow, horizontal ? KeyCode.D : KeyCode.W) ? 1 : 0)
				- (Held(horizontal ? KeyCode.LeftArrow : KeyCode.DownArrow, horizontal ? KeyCode.A : KeyCode.S) ? 1 : 0);
		}

		static bool Held(KeyCode arrow, KeyCode letter) { return Host.held.Contains(arrow) || Host.held.Contains(letter); }
	}

	public static class GUI
	{
		/// <summary>True when the mouse went down inside the rect this frame.</summary>
		public static bool Button(Rect position, string text) { return Host.click.HasValue && position.Contains(Host.click.Value); }
	}

	public static class Debug
	{
		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }

		static T Get<T>(string key, T missing)
		{
			object value;
			return values.TryGetValue(key, out value) && value is T ? (T)value : missing;
		}
	}

	public static class Screen
	{
		public static int width, height;
	}

	public static class SystemInfo
	{
		public static int processorCount, systemMemorySize;
	}

	public static class QualitySettings
	{
		static int level;
		public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { level = index; }
		public static int GetQualityLevel() { return level; }
	}

	public static class Application
	{
		public static int loadedLevel;

		/// <summary>At the end of the frame every object goes and the level's builder runs again.</summary>
		public static void LoadLevel(int index) { Host.levelToLoad = index; }

		/// <summary>A browser is a host: the address is printed.</summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

		public static void Quit()
		{
			Console.WriteLine("Quit");
			Host.quit = true;
		}
	}
}
