// Stand-in for the Unity engine, which is not rebuilt here: the scene's objects and components, with
// only the members the scripts call. Messages (Awake, OnEnable, OnDisable, Start, Main, Update) are
// the scripts' own methods, called by name as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// Unity copies the whole hierarchy; this stub copies only the root's components, so
		/// children are not cloned.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var source = (GameObject) original;
			var clone = new GameObject (source.name + "(Clone)") { tag = source.tag };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.transform.localScale = source.transform.localScale;
			foreach (var component in source.GetComponents<Component> ())
				if (!(component is Transform))
					clone.Attach (component.Clone (clone));
			return clone;
		}

		/// <summary>
		/// Unity also accepts a component or asset and removes just that; here anything but a
		/// GameObject throws at the cast.
		/// </summary>
		public static void Destroy (Object obj, float t = 0f) {
			Engine.destroys.Add (Tuple.Create ((GameObject) obj, Engine.now + t));
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal bool destroyed;
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = Attach (new Transform ());
			Engine.objects.Add (this);
		}

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Unity also takes a path with slashes; this stub compares the whole string with each
		/// name.
		/// </summary>
		public static GameObject Find (string name) => Engine.objects.Find (o => o.name == name && o.activeInHierarchy);

		/// <summary>
		/// A tag that was never defined makes Unity throw; here it only yields an empty array.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.objects.FindAll (o => o.tag == tag && o.activeInHierarchy).ToArray ();

		public T AddComponent<T> () where T : Component, new () => Attach (new T ());

		public T GetComponent<T> () {
			foreach (var component in components)
				if (component is T found)
					return found;
			return default;
		}

		public T[] GetComponents<T> () => components.FindAll (c => c is T).ConvertAll (c => (T) (object) c).ToArray ();

		public void SetActive (bool value) {
			var tree = new List<GameObject> (Tree ());
			var wasActive = tree.FindAll (o => o.activeInHierarchy);
			activeSelf = value;
			foreach (var o in tree)
				if (o.activeInHierarchy != wasActive.Contains (o))
					o.Changed (o.activeInHierarchy);
		}

		internal T Attach<T> (T component) where T : Component {
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour behaviour && activeInHierarchy)
				behaviour.Wake ();
			return component;
		}

		internal IEnumerable<GameObject> Tree () {
			yield return this;
			foreach (Transform child in transform)
				foreach (var o in child.gameObject.Tree ())
					yield return o;
		}

		internal void Changed (bool active) {
			foreach (var behaviour in GetComponents<MonoBehaviour> ())
				if (active)
					behaviour.Wake ();
				else
					behaviour.Sleep ();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		internal virtual Component Clone (GameObject owner) {
			var clone = (Component) MemberwiseClone ();
			clone.gameObject = owner;
			return clone;
		}
	}

	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Transform parent {
			get => parentTransform;
			set {
				// Unity refuses to make a transform its own parent and leaves the parent as it is.
				if (value == this)
					return;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public int childCount => children.Count;

		public Transform GetChild (int index) => children[index];

		public Transform FindChild (string name) => children.Find (c => c.name == name);

		public IEnumerator GetEnumerator () => children.ToArray ().GetEnumerator ();
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field here: unlike Unity, switching it sends no OnEnable or OnDisable, and the
		/// frame loop merely passes the script over.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		class Routine {
			public IEnumerator steps;
			public double resume;
			public int frame;
		}

		bool awoken;
		internal bool started;
		List<Routine> routines = new List<Routine> ();

		public void StartCoroutine (string methodName) => Run ((IEnumerator) Send (methodName));

		internal object Send (string message) => GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke (this, null);

		internal void Begin () {
			foreach (var message in new[] { "Start", "Main" })
				if (Send (message) is IEnumerator steps)
					Run (steps);
		}

		internal void Wake () {
			if (!awoken) {
				awoken = true;
				Send ("Awake");
			}
			if (enabled)
				Send ("OnEnable");
		}

		internal void Sleep () {
			if (awoken && enabled)
				Send ("OnDisable");
			routines.Clear ();
		}

		// A coroutine resumes on a later frame: after its WaitForSeconds in game time, else on the next.
		internal void Tick () {
			foreach (var routine in routines.ToArray ())
				if (routines.Contains (routine) && routine.frame < Engine.frameCount && Engine.now >= routine.resume - 1e-6)
					Step (routine);
		}

		void Run (IEnumerator steps) {
			var routine = new Routine { steps = steps };
			routines.Add (routine);
			Step (routine);
		}

		void Step (Routine routine) {
			if (!routine.steps.MoveNext ()) {
				routines.Remove (routine);
				return;
			}
			routine.frame = Engine.frameCount;
			routine.resume = Engine.now + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
		}

		internal override Component Clone (GameObject owner) {
			var clone = (MonoBehaviour) base.Clone (owner);
			clone.awoken = clone.started = false;
			clone.routines = new List<Routine> ();
			return clone;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
