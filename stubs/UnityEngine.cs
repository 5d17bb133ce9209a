// Stand-in for the Unity engine (not Unity's code): a plain object model, frame loop, coroutines and
// PlayerPrefs, with only the members that the game's scripts, the host in example/ and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		public static void Destroy(Object obj) {
			// Only a GameObject can be passed here (a component fails the cast), and it leaves the
			// object list at once. Unity also destroys components, and it waits until after the
			// current Update loop.
			Engine.objects.Remove((GameObject)obj);
		}

		public static T[] FindObjectsOfType<T>() where T : Component {
			// This includes inactive objects, where Unity's FindObjectsOfType returns only active
			// ones.
			return Engine.objects.SelectMany(o => o.GetComponents<T>()).ToArray();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		/// <summary>Calls the method of that name, public or not, on every component; an error where none has it.</summary>
		public void SendMessage(string methodName) {
			bool received = false;
			foreach (Component c in components.ToArray()) {
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
				if (m != null) {
					m.Invoke(c, null);
					received = true;
				}
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		/// <summary>
		/// A tag that no active object carries gives null or an empty array here, where Unity
		/// throws for a tag that is not defined in its tag list.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public enum Space { Self }

	public class Transform : Component {
		/// <summary>
		/// A plain field: moving a parent leaves its children where they were, unlike Unity, where
		/// position is in world space and children follow their parent.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform GetChild(int index) => children[index];

		public void Rotate(float x, float y, float z, Space relativeTo) {
			rotation = rotation * Quaternion.Euler(x, y, z);
		}
	}

	/// <summary>Coroutines: each runs at once up to its first yield, then from the frame loop.</summary>
	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal readonly List<Routine> routines = new List<Routine>();

		public void StartCoroutine(IEnumerator routine) => Run(null, routine);

		public void StartCoroutine(string methodName) {
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Run(methodName, (IEnumerator)m.Invoke(this, null));
		}

		public void StopCoroutine(string methodName) => routines.RemoveAll(r => r.name == methodName);
		public void StopCoroutine(IEnumerator routine) => routines.RemoveAll(r => r.body == routine);

		void Run(string methodName, IEnumerator routine) {
			Routine r = new Routine { name = methodName, body = routine };
			routines.Add(r);
			Engine.Step(this, r);
		}
	}

	internal class Routine {
		internal string name;
		internal IEnumerator body;
		internal double wakeAt;
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The host's side of the engine: it runs the frames.</summary>
	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static double clock;

		/// <summary>One frame: Start, then Update, then the coroutines whose wait is over, then a pending scene load.</summary>
		public static void Frame(float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			// Only Start and Update are called. Awake, OnEnable, LateUpdate and Unity's other
			// messages never run here.
			foreach (MonoBehaviour b in Live()) {
				if (!b.started && Runs(b)) {
					b.started = true;
					Call(b, "Start");
				}
			}
			foreach (MonoBehaviour b in Live()) {
				if (b.started && Runs(b)) Call(b, "Update");
			}
			foreach (MonoBehaviour b in Live()) {
				foreach (Routine r in b.routines.ToArray()) {
					if (!b.gameObject.activeInHierarchy) b.routines.Clear();
					else if (b.routines.Contains(r) && r.wakeAt <= clock) Step(b, r);
				}
			}
			SceneManagement.SceneManager.EndOfFrame();
		}

		internal static void Step(MonoBehaviour owner, Routine r) {
			if (!r.body.MoveNext()) {
				owner.routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.wakeAt = clock + (wait == null ? 0 : wait.seconds - 1e-6);
		}

		static MonoBehaviour[] Live() => objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();
		static bool Runs(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy && objects.Contains(b.gameObject);

		static void Call(MonoBehaviour b, string method) {
			b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(b, null);
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	/// <summary>Kept in a file beside the program, as Unity keeps them between runs.</summary>
	public static class PlayerPrefs {
		static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static readonly Dictionary<string, string> values = File.Exists(path)
			? File.ReadAllLines(path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		public static int GetInt(string key) => values.TryGetValue(key, out string v) ? int.Parse(v) : 0;
		public static float GetFloat(string key) => values.TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0f;
		public static string GetString(string key) => values.TryGetValue(key, out string v) ? v : "";
		public static void SetInt(string key, int value) => Set(key, value.ToString());
		public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
		public static void SetString(string key, string value) => Set(key, value);

		public static void DeleteAll() {
			values.Clear();
			Save();
		}

		static void Set(string key, string value) {
			// Every set rewrites the whole file at once, where Unity holds changes in memory until
			// Save or quit.
			values[key] = value;
			Save();
		}

		static void Save() => File.WriteAllLines(path, values.Select(p => p.Key + "\t" + p.Value));
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class Debug {
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 right => new Vector3(1, 0, 0);

		public static float Distance(Vector3 a, Vector3 b) {
			float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
			return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance(current, target);
			if (distance <= maxDistanceDelta || distance == 0f) return target;
			float f = maxDistanceDelta / distance;
			return new Vector3(current.x + (target.x - current.x) * f, current.y + (target.y - current.y) * f, current.z + (target.z - current.z) * f);
		}

		public static bool operator ==(Vector3 a, Vector3 b) => Distance(a, b) < 1e-5f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object other) => other is Vector3 v && this == v;
		public override int GetHashCode() => 0;
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		/// <summary>Degrees, applied about z, then x, then y.</summary>
		public static Quaternion Euler(float x, float y, float z) {
			Quaternion Axis(float degrees, float ax, float ay, float az) {
				double half = degrees * Math.PI / 360;
				float s = (float)Math.Sin(half);
				return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
			}
			return Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			if (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
			Quaternion q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red => new Color(1, 0, 0, 1);
		public static Color white => new Color(1, 1, 1, 1);
	}

	public struct Rect {
		/// <summary>
		/// The values are dropped, where Unity's Rect keeps them.
		/// </summary>
		public Rect(float x, float y, float width, float height) { }
	}

	/// <summary>Nothing reads a ray back: Physics.Raycast hits nothing and Gizmos draw nothing.</summary>
	public struct Ray {
		public Ray(Vector3 origin, Vector3 direction) { }
	}

	public class Collider : Component { }

	public class Collision { }

	public struct RaycastHit {
		public Collider collider;
	}

	/// <summary>The stand-in has no colliders, so a ray hits nothing.</summary>
	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) {
			hit = default;
			return false;
		}
	}

	/// <summary>There is no editor view: gizmos draw nothing.</summary>
	public static class Gizmos {
		public static Color color;
		public static void DrawRay(Ray ray) { }
	}

	public class AudioSource : Behaviour {
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop because no clip is played; in Unity it turns false when
		/// the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Canvas : Behaviour { }

	public class Camera : Behaviour {
		public int cullingMask = -1;
	}

	public class MeshRenderer : Behaviour { }

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
	}

	public struct AnimatorStateInfo { }

	public class StateMachineBehaviour {
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}
}
