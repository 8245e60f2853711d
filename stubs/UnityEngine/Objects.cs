// Stand-in for the Unity engine: objects, GameObjects and components, plain enough for the game's
// scripts to run without the engine. The life cycle itself is driven by Host.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Objects keep their components in lists and pass destroys, timed invokes and enable or
	/// disable calls to Host. Unlike Unity, which also accepts components, Instantiate and
	/// DontDestroyOnLoad cast their argument to GameObject and throw InvalidCastException for
	/// anything else.
	/// </summary>
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		/// <summary>False when null or destroyed, as in Unity.</summary>
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public override string ToString() { return name; }

		/// <summary>Copies a GameObject with its components and children.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.localEulerAngles = rotation.eulerAngles;
			return copy;
		}

		/// <summary>At the end of the frame, or after t scaled seconds.</summary>
		public static void Destroy(Object obj, float t = 0) { Host.destroys.Add(new Host.Timed(obj, null, Time.time + t)); }

		public static void DestroyImmediate(Object obj) { Host.Remove(obj); }

		public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).kept = true; }

		public static T FindObjectOfType<T>() where T : Object
		{
			return Host.live.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		bool isActive = true;
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.live.Add(this);
		}

		public bool activeSelf { get { return isActive; } }
		public bool activeInHierarchy { get { return isActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeSelf; } set { SetActive(value); } }

		/// <summary>Calls OnEnable or OnDisable at once on the woken behaviours beneath.</summary>
		public void SetActive(bool value)
		{
			bool before = activeInHierarchy;
			isActive = value;
			if (before != activeInHierarchy) Host.Toggle(this, value);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public T GetComponentInChildren<T>()
		{
			return Tree().Where(g => g == this || g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
				foreach (T c in t.gameObject.components.OfType<T>()) return c;
			return default(T);
		}

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				received |= Host.Call(b, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name + "!");
		}

		/// <summary>Active objects only, as in Unity.</summary>
		public static GameObject Find(string name) { return Host.live.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

		public static GameObject FindGameObjectWithTag(string tag) { return Host.live.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }

		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (Transform child in transform.children.ToList())
				foreach (GameObject g in child.gameObject.Tree()) yield return g;
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name) { tag = tag, isActive = isActive };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localEulerAngles = transform.localEulerAngles;
			foreach (Component c in components.Where(c => !(c is Transform))) copy.components.Add(c.Copy(copy));
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awake, started;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

		internal Component Copy(GameObject owner)
		{
			// MemberwiseClone copies every field as it is, so a copied script's references to
			// objects inside the original still point at the original. Unity's Instantiate remaps
			// such references to the matching parts of the clone.
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			c.awake = c.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled) return;
				isEnabled = value;
				if (awake && gameObject.activeInHierarchy) Host.Call(this, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls the method by name after time scaled seconds, if the object is active then.</summary>
		public void Invoke(string methodName, float time) { Host.invokes.Add(new Host.Timed(this, methodName, Time.time + time)); }

		public void CancelInvoke(string methodName) { Host.invokes.RemoveAll(t => t.target == this && t.method == methodName); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localEulerAngles;

		public Transform parent
		{
			get { return parentValue; }
			set
			{
				if (parentValue != null) parentValue.children.Remove(this);
				parentValue = value;
				if (value != null) value.children.Add(this);
			}
		}

		/// <summary>The parent's position plus the local one; parent rotation and scale are ignored.</summary>
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 forward { get { return Quaternion.Euler(localEulerAngles) * Vector3.forward; } }
		public Vector3 right { get { return Quaternion.Euler(localEulerAngles) * Vector3.right; } }
		public Vector3 up { get { return Quaternion.Euler(localEulerAngles) * Vector3.up; } }

		/// <summary>Adds to the local angles, each kept within 0..360.</summary>
		public void Rotate(Vector3 eulers)
		{
			Vector3 e = localEulerAngles + eulers;
			localEulerAngles = new Vector3(Quaternion.Wrap(e.x), Quaternion.Wrap(e.y), Quaternion.Wrap(e.z));
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation) { localPosition += Quaternion.Euler(localEulerAngles) * translation; }
	}
}
