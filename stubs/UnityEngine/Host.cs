// Stand-in for the Unity engine's player loop: the host program's part. It keeps the live
// objects, runs frames (wake, OnLevelWasLoaded, Start, Update, due Invokes, due Destroys, loading),
// passes input on and has the host build each scene it loads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 1f / 60;

		/// <summary>The build list: a scene's index is Application.loadedLevel.</summary>
		public static string[] Scenes = new string[0];
		/// <summary>Builds the named scene's objects, as a scene file would.</summary>
		public static Action<string> BuildScene;
		public static bool QuitRequested;

		internal static readonly List<GameObject> live = new List<GameObject>();
		internal static readonly List<Timed> invokes = new List<Timed>();
		internal static readonly List<Timed> destroys = new List<Timed>();
		internal static AsyncOperation loading;
		static bool levelLoaded;
		static KeyCode nextKey;
		static float? nextDrag;
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

		internal class Timed
		{
			public readonly Object target;
			public readonly string method;
			public readonly float due;

			public Timed(Object target, string method, float due) { this.target = target; this.method = method; this.due = due; }
		}

		public static IEnumerable<GameObject> Objects { get { return live.ToList(); } }

		public static IEnumerable<KeyValuePair<string, object>> Prefs { get { return PlayerPrefs.values.ToList(); } }

		/// <summary>An object kept out of the scene, as a prefab is, for Instantiate to copy.</summary>
		public static GameObject Asset(string name)
		{
			GameObject g = new GameObject(name);
			live.Remove(g);
			return g;
		}

		/// <summary>Pressed during the next frame.</summary>
		public static void PressKey(KeyCode key) { nextKey = key; }

		/// <summary>The pointer is held and moved dx along x during the next frame.</summary>
		public static void Drag(float dx) { nextDrag = dx; }

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Frame();
		}

		/// <summary>One frame of 1/60 s.</summary>
		public static void Frame()
		{
			Input.key = nextKey;
			Input.drag = nextDrag;
			nextKey = KeyCode.None;
			nextDrag = null;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.awake))
			{
				if (!b) continue;
				b.awake = true;
				Call(b, "Awake", null);
				if (b && b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable", null);
			}
			if (levelLoaded)
			{
				levelLoaded = false;
				foreach (MonoBehaviour b in Behaviours())
					if (Running(b)) Call(b, "OnLevelWasLoaded", Application.loadedLevel);
			}
			foreach (MonoBehaviour b in Behaviours())
				if (Running(b) && !b.started) { b.started = true; Call(b, "Start", null); }
			foreach (MonoBehaviour b in Behaviours())
				if (Running(b) && b.started) Call(b, "Update", null);
			for (Timed t = Due(invokes); t != null; t = Due(invokes))
				if (t.target && ((Component)t.target).gameObject.activeInHierarchy) Call((Component)t.target, t.method, null);
			for (Timed t = Due(destroys); t != null; t = Due(destroys)) Remove(t.target);
			if (loading != null)
			{
				loading.progress = Math.Min(1, loading.progress + 0.25f);
				if (loading.progress >= 1) Load();
			}
			Input.key = KeyCode.None;
			Input.drag = null;
		}

		/// <summary>OnCollisionEnter, then OnCollisionStay, on both objects; each gets the other's collider
		/// and one contact between them.</summary>
		public static void Collide(GameObject a, GameObject b)
		{
			Collision ab = Touch(a, b), ba = Touch(b, a);
			foreach (string message in new[] { "OnCollisionEnter", "OnCollisionStay" })
			{
				a.SendMessage(message, ab, SendMessageOptions.DontRequireReceiver);
				b.SendMessage(message, ba, SendMessageOptions.DontRequireReceiver);
			}
		}

		static Collision Touch(GameObject self, GameObject other)
		{
			Vector3 normal = (self.transform.position - other.transform.position).normalized;
			ContactPoint contact = new ContactPoint
			{
				point = (self.transform.position + other.transform.position) * 0.5f,
				normal = normal.magnitude > 0 ? normal : Vector3.up,
				thisCollider = self.GetComponent<Collider>(),
				otherCollider = other.GetComponent<Collider>()
			};
			return new Collision { collider = contact.otherCollider, contacts = new[] { contact } };
		}

		static List<MonoBehaviour> Behaviours() { return live.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList(); }

		static bool Running(MonoBehaviour b) { return b && b.awake && b.enabled && b.gameObject.activeInHierarchy; }

		static Timed Due(List<Timed> list)
		{
			Timed t = list.Where(i => i.due <= Time.time).OrderBy(i => i.due).FirstOrDefault();
			list.Remove(t);
			return t;
		}

		/// <summary>Calls a message by name, whatever its access; false when there is no such method.</summary>
		internal static bool Call(Component c, string method, object value)
		{
			Tuple<Type, string> key = Tuple.Create(c.GetType(), method);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 1 && value is string && ps[0].ParameterType != typeof(string))
				value = Convert.ChangeType(value, ps[0].ParameterType, CultureInfo.InvariantCulture);
			try
			{
				m.Invoke(c, ps.Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		/// <summary>Cancels the pending Invokes of the behaviours that go inactive.</summary>
		internal static void Toggle(GameObject go, bool on)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (!b.awake || !b.enabled) continue;
				if (!on) invokes.RemoveAll(t => t.target == b);
				Call(b, on ? "OnEnable" : "OnDisable", null);
			}
			foreach (Transform child in go.transform.children.ToList())
				if (child.gameObject.activeSelf) Toggle(child.gameObject, on);
		}

		internal static void Remove(Object o)
		{
			GameObject g = o as GameObject;
			Component c = o as Component;
			if (g != null)
			{
				foreach (GameObject d in g.Tree().ToList())
				{
					d.destroyed = true;
					live.Remove(d);
					foreach (Component dc in d.components) dc.destroyed = true;
				}
				g.transform.parent = null;
			}
			else if (c != null)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		/// <summary>Destroys every object not kept by DontDestroyOnLoad, then builds the scene.</summary>
		static void Load()
		{
			AsyncOperation op = loading;
			loading = null;
			foreach (GameObject g in live.Where(g => g.transform.parent == null && !g.kept).ToList()) Remove(g);
			invokes.RemoveAll(t => !t.target);
			destroys.RemoveAll(t => !t.target);
			Application.loadedLevel = Array.IndexOf(Scenes, op.scene);
			Application.loadedLevelName = op.scene;
			BuildScene(op.scene);
			levelLoaded = true;
			op.isDone = true;
		}
	}
}
