// Stand-in for the Unity engine, not Unity itself: time, input values, assets, rendering, physics
// and audio components, kept as plain values where the host's hardware or physics would act.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine(message);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);

		// Both bounds can come out, in either order.
		public static float Range(float a, float b) => a + (b - a) * (float)(random.Next(int.MaxValue) / (double)(int.MaxValue - 1));
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();

		public static int GetInt(string key) => prefs.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => prefs[key] = value;
	}

	public static class Resources
	{
		// Finds the file of that name under the Resources folder beside the running build.
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			bool found = Directory.Exists(folder) && Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Any();
			return found ? new Texture2D { name = Path.GetFileName(path) } : null;
		}
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		Material instance;

		public Material material
		{
			get => instance ??= new Material();
			set => instance = value;
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		readonly Dictionary<int, float> weights = new Dictionary<int, float>();

		public void SetBlendShapeWeight(int index, float value) => weights[index] = value;
		public float GetBlendShapeWeight(int index) => weights.TryGetValue(index, out float w) ? w : 0f;
	}

	public class Collider : Component { }

	public struct WheelHit
	{
		public Collider collider;
		public float force;
	}

	public class WheelCollider : Collider
	{
		// Set by the host's physics (the example or a test): the ground under the wheel, if any.
		public WheelHit contact;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = contact;
			return contact.collider;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		// Not Unity API: what the speaker played last.
		public AudioClip lastPlayed;

		public void PlayOneShot(AudioClip clip) => lastPlayed = clip;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public int pixelWidth = 1920;
		public int pixelHeight = 1080;

		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		// A perspective projection: pixels from the bottom left, z the depth in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float scale = pixelHeight / 2f / (float)Math.Tan(fieldOfView * Math.PI / 360.0) / p.z;
			return new Vector3(pixelWidth / 2f + p.x * scale, pixelHeight / 2f + p.y * scale, p.z);
		}
	}

	public class Canvas : Behaviour { }

	public record struct Color(float r, float g, float b, float a)
	{
		public static Color blue => new Color(0f, 0f, 1f, 1f);
		public static Color red => new Color(1f, 0f, 0f, 1f);
	}

	public static class Gizmos
	{
		public static Color color;

		// Not Unity API: what was drawn, for the example and the tests to look at.
		public static readonly List<(Vector3 from, Vector3 to, Color color)> lines = new List<(Vector3, Vector3, Color)>();

		public static void DrawLine(Vector3 from, Vector3 to) => lines.Add((from, to, color));
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		// The device's connection: a plain value the example or a test sets.
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
	}
}
