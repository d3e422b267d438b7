// Stand-in for Unity (not here): GameObjects in a scene, their Transform and components, and MonoBehaviour.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// Clones a GameObject with its children and components (field values copied) into the scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be passed here, since anything else fails the cast. Unity also
			// accepts a component, cloning its object and returning the clone's matching
			// component.
			GameObject clone = ((GameObject)original).Clone();
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.Wake(clone);
			return clone;
		}

		/// <summary>
		/// In this stub only GameObjects can be destroyed; Unity's Destroy also removes a single
		/// component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			Engine.destroying.Add(new KeyValuePair<GameObject, double>((GameObject)obj, Engine.time + t));
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;

		public GameObject(string name)
		{
			this.name = name;
			this.activeSelf = true;
			this.transform = this.AddComponent<Transform>();
			Engine.objects.Add(this);
			this.inScene = true;
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Matches the whole name only, while Unity's Find also takes a path with slashes.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.Find(go => go.activeInHierarchy && go.name == name); }
		public static GameObject FindWithTag(string tag) { return Engine.objects.Find(go => go.activeInHierarchy && go.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.FindAll(go => go.activeInHierarchy && go.tag == tag).ToArray(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T found) return found;
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (c is T t) found.Add(t);
			}
			return found.ToArray();
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		/// <summary>
		/// No OnEnable or OnDisable is sent here, unlike Unity, which sends them when activation
		/// changes.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) Engine.Wake(this);
		}

		// Calls the method on every MonoBehaviour of this object and of its parents.
		public void SendMessageUpwards(string methodName)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent)
			{
				received |= Engine.SendAll(t.gameObject, methodName, null);
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// This object and all below it.
		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (Transform child in transform.children.ToArray())
			{
				foreach (GameObject go in child.gameObject.Tree()) yield return go;
			}
		}

		internal GameObject Clone()
		{
			GameObject go = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			go.transform.localPosition = transform.localPosition;
			go.transform.localRotation = transform.localRotation;
			go.transform.localScale = transform.localScale;
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				// Field values are copied shallowly, so a cloned script's references still point
				// at the original's objects. Unity instead redirects references inside the cloned
				// hierarchy to the clones.
				Component copy = c.Copy();
				copy.gameObject = go;
				go.components.Add(copy);
			}
			foreach (Transform child in transform.children)
			{
				Transform t = child.gameObject.Clone().transform;
				t.parent = go.transform;
				go.transform.children.Add(t);
			}
			return go;
		}
	}

	public class Component : Object
	{
		public bool enabled = true;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public bool CompareTag(string tag) { return gameObject.tag == tag; }

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			foreach (GameObject go in gameObject.Tree())
			{
				if (go.activeInHierarchy) found.AddRange(go.GetComponents<T>());
			}
			return found.ToArray();
		}

		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	// Positions and rotations under a parent; scale is kept but does not scale the children.
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; internal set; }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void SetParent(Transform newParent)
		{
			Vector3 p = position;
			Quaternion r = rotation;
			if (parent != null) parent.children.Remove(this);
			parent = newParent;
			if (newParent != null) newParent.children.Add(this);
			position = p;
			rotation = r;
		}

		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Transform FindChild(string name) { return children.Find(c => c.name == name); }
		public Transform GetChild(int index) { return children[index]; }
		public int childCount { get { return children.Count; } }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Unity calls its messages (Awake, Start, Update, ...) by name, private ones included: see Engine.
	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
		internal List<Routine> routines = new List<Routine>();
		internal List<Routine> invokes = new List<Routine>();

		internal class Routine
		{
			public IEnumerator steps;
			public string method;
			public double at;
			public float repeat;
			public int frame;
		}

		// Runs the coroutine up to its first yield now, the rest in later frames.
		public void StartCoroutine(IEnumerator routine)
		{
			Routine r = new Routine { steps = routine };
			if (Engine.Advance(r)) routines.Add(r);
		}

		public void StartCoroutine(string methodName, object value)
		{
			StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, new object[] { value }));
		}

		public void StopAllCoroutines() { routines.Clear(); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add(new Routine { method = methodName, at = Engine.time + time, repeat = repeatRate });
		}

		public void CancelInvoke() { invokes.Clear(); }

		internal override Component Copy()
		{
			MonoBehaviour m = (MonoBehaviour)base.Copy();
			m.awoken = m.started = false;
			m.routines = new List<Routine>();
			m.invokes = new List<Routine>();
			return m;
		}
	}
}
