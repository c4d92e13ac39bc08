// A stand-in for the Unity engine: only what the game's scripts call and a host drives. No rendering, sound, rotation, scene files or physics beyond velocity and box contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var copy = Copy(source, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
		}

		static GameObject Copy(GameObject source, Transform parent)
		{
			var copy = new GameObject(source.name) { tag = source.tag };
			copy.components.Clear();
			foreach (var c in source.components)
			{
				var k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				copy.components.Add(k);
				if (k is Renderer r)
					r.material = new Material { mainTexture = r.material.mainTexture };
				if (k is Transform t)
				{
					copy.transform = t;
					t.children = new List<Transform>();
					t.SetParent(parent);
				}
			}
			foreach (var child in source.transform.children)
				Copy(child.gameObject, copy.transform);
			return copy;
		}

		/// <summary>
		/// Removes a GameObject and its children from the scene at once, unlike Unity, which waits
		/// until the end of the frame; a component passed here is left in place, unlike Unity,
		/// which removes it.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject g && GameObject.scene.Remove(g))
				foreach (var child in g.transform.children)
					Destroy(child.gameObject);
		}
	}

	public class GameObject : Object
	{
		public static List<GameObject> scene = new List<GameObject>();
		public string tag = "Untagged";
		public Transform transform;
		public List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public bool CompareTag(string tag) => this.tag == tag;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>()
		{
			return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.tag == tag).ToArray();

		public void SendMessage(string methodName, object value = null)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToArray())
				b.Call(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.GetComponent<Renderer>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(new Engine.Routine { owner = this, steps = routine });
		}

		internal void Call(string method, object value)
		{
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation;
		public Transform parent;
		public List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			// Adds only the parent's position, unlike Unity, which also applies the parent's
			// rotation and scale.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void SetParent(Transform parent)
		{
			this.parent = parent;
			parent?.children.Add(this);
		}

		public void Translate(Vector3 translation) => localPosition += translation;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		/// <summary>
		/// Returns the direction unchanged, unlike Unity, which rotates it by the transform's
		/// rotation.
		/// </summary>
		public Vector3 TransformDirection(Vector3 direction) => direction;
		public Transform GetChild(int index) => children[index];
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }

	public class Collider : Component
	{
		public Vector3 size;
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// No gravity is applied here, unlike Unity, where a Rigidbody falls by default.
		/// </summary>
		public Vector3 velocity;
	}

	public class AudioSource
	{
		public static List<AudioClip> played = new List<AudioClip>();
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => played.Add(clip);
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) => identity;
	}

	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();

		public static void Press(string name) { held.Add(name); down.Add(name); }
		public static void Release(string name)
		{
			if (held.Remove(name))
				up.Add(name);
		}
		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
		}

		public static bool GetKey(string name) => held.Contains(name);
		public static bool GetKeyDown(string name) => down.Contains(name);
		public static bool GetKeyUp(string name) => up.Contains(name);
		public static bool GetButton(string name) => held.Contains(name);
		public static bool GetButtonDown(string name) => down.Contains(name);
		public static bool anyKey => held.Count > 0;

		public static float GetAxis(string axisName)
		{
			// Axes other than "Horizontal" give 0 here, and the value jumps straight to -1, 0 or 1
			// without the smoothing Unity applies to keyboard axes.
			if (axisName != "Horizontal")
				return 0;
			return (GetKey("right") || GetKey("d") ? 1 : 0) - (GetKey("left") || GetKey("a") ? 1 : 0);
		}
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static bool quitRequested;
		public static void LoadLevel(string name) => loadedLevelName = name;
		public static void Quit() => quitRequested = true;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	// The engine's own part, driven by a host: one call runs one frame.
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float resumeAt;
		}

		static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static IEnumerable<T> All<T>() => GameObject.scene.SelectMany(g => g.components.OfType<T>());

		internal static void Resume(Routine r)
		{
			routines.Remove(r);
			if (!r.steps.MoveNext())
				return;
			r.resumeAt = Time.time + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
			routines.Add(r);
		}

		public static void Frame(float length)
		{
			Time.deltaTime = length * Time.timeScale;
			Time.time += Time.deltaTime;
			var waiting = routines.ToArray();
			var scripts = All<MonoBehaviour>().Where(b => b.enabled).ToArray();
			foreach (var b in scripts.Where(b => !b.started))
			{
				b.started = true;
				b.Call("Start", null);
			}
			foreach (var b in scripts)
				b.Call("Update", null);
			foreach (var r in waiting)
				if (!GameObject.scene.Contains(r.owner.gameObject))
					routines.Remove(r);
				else if (Time.time >= r.resumeAt)
					Resume(r);
			foreach (var body in All<Rigidbody>())
				body.transform.position += body.velocity * Time.deltaTime;
			var colliders = All<Collider>().ToArray();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					Vector3 d = a.transform.position - b.transform.position;
					// Overlap is tested on x and y only and needs no Rigidbody, unlike Unity,
					// where depth counts and a trigger contact needs a Rigidbody on one side.
					if (Math.Abs(d.x) * 2 >= a.size.x + b.size.x || Math.Abs(d.y) * 2 >= a.size.y + b.size.y)
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					a.gameObject.SendMessage("OnTriggerEnter", b);
					b.gameObject.SendMessage("OnTriggerEnter", a);
				}
			touching = now;
			Input.EndFrame();
		}
	}
}
