// Stand-in for the Unity engine, not the engine itself: plain physics (velocity and box triggers),
// sound, animation, particles, renderers, GUI and GL. Nothing is heard or drawn; what would be is
// kept in fields that the host can show.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) if (t.GetComponent<Rigidbody>() != null) return t.GetComponent<Rigidbody>(); return null; }
		}
	}

	/// <summary>An axis-aligned box around the object's position: its angles do not turn it.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 d = transform.position + center - other.transform.position - other.center, reach = (size + other.size) / 2;
			return Mathf.Abs(d.x) < reach.x && Mathf.Abs(d.y) < reach.y && Mathf.Abs(d.z) < reach.z;
		}
	}

	/// <summary>
	/// Each fixed step moves every Rigidbody by its velocity, less the frozen axes, then sends
	/// OnTriggerEnter, OnTriggerStay and OnTriggerExit to both objects of each pair of a collider that
	/// belongs to a Rigidbody and a trigger of another body, with the other collider.
	/// </summary>
	public static class Physics
	{
		static HashSet<Tuple<BoxCollider, BoxCollider>> touching = new HashSet<Tuple<BoxCollider, BoxCollider>>();

		internal static void Step(float dt)
		{
			List<BoxCollider> colliders = new List<BoxCollider>();
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body != null)
				{
					RigidbodyConstraints c = body.constraints;
					Vector3 v = body.velocity;
					go.transform.position += new Vector3(
						(c & RigidbodyConstraints.FreezePositionX) != 0 ? 0 : v.x,
						(c & RigidbodyConstraints.FreezePositionY) != 0 ? 0 : v.y,
						(c & RigidbodyConstraints.FreezePositionZ) != 0 ? 0 : v.z) * dt;
				}
				colliders.AddRange(go.GetComponents<BoxCollider>().Where(b => b.enabled));
			}
			HashSet<Tuple<BoxCollider, BoxCollider>> now = new HashSet<Tuple<BoxCollider, BoxCollider>>();
			foreach (BoxCollider a in colliders.Where(a => a.attachedRigidbody != null))
				foreach (BoxCollider b in colliders)
					if (b.isTrigger && b.attachedRigidbody != a.attachedRigidbody && a.Overlaps(b))
						now.Add(a.id < b.id || !a.isTrigger ? Tuple.Create(a, b) : Tuple.Create(b, a));
			foreach (Tuple<BoxCollider, BoxCollider> pair in now)
				Send(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (Tuple<BoxCollider, BoxCollider> pair in touching)
				if (!now.Contains(pair) && colliders.Contains(pair.Item1) && colliders.Contains(pair.Item2)) Send(pair, "OnTriggerExit");
			touching = now;
		}

		static void Send(Tuple<BoxCollider, BoxCollider> pair, string message)
		{
			foreach (Component c in pair.Item1.gameObject.GetComponents<MonoBehaviour>()) Engine.Call(c, message, new object[] { pair.Item2 });
			foreach (Component c in pair.Item2.gameObject.GetComponents<MonoBehaviour>()) Engine.Call(c, message, new object[] { pair.Item1 });
		}
	}

	public class AudioSource : Behaviour
	{
		public bool loop;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AnimationState
	{
		public float speed = 1, time, length;
	}

	/// <summary>Plays by name; the clip that plays is kept in `playing`, and its time does not run.</summary>
	public class Animation : Behaviour
	{
		public Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;
		public AnimationState this[string name] { get { AnimationState s; states.TryGetValue(name, out s); return s; } }
		public void Play() { Play(states.Keys.First()); }
		public void Play(string name) { playing = name; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission;
	}

	public class Texture : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Material(string contents) { name = contents; }
		public void SetPass(int pass) { }
	}

	public class Renderer : Behaviour
	{
		public Material[] materials = { new Material("Default") };
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
	}

	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { }
	public class Camera : Behaviour { }

	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	public class HideInInspector : Attribute { }

	/// <summary>Labels of the current frame, kept rather than drawn.</summary>
	public static class GUI
	{
		public static readonly List<string> labels = new List<string>();
		public static void Label(Rect position, string text) { labels.Add(text); }
	}

	/// <summary>The vertices of the current frame, kept rather than drawn.</summary>
	public static class GL
	{
		public const int LINES = 1;
		public static readonly List<Vector3> vertices = new List<Vector3>();
		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void LoadPixelMatrix() { }
		public static void Viewport(Rect pixelRect) { }
		public static void Begin(int mode) { }
		public static void End() { }
		public static void Color(Color c) { }
		public static void Vertex3(float x, float y, float z) { vertices.Add(new Vector3(x, y, z)); }
	}
}
