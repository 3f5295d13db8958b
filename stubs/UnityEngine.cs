// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform and
// MonoBehaviour, with only the members the game's scripts call. Nothing is rendered and there is
// no physics; Engine runs the frame loop and sends the messages as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NM = System.Numerics.Matrix4x4;
using NQ = System.Numerics.Quaternion;
using NV = System.Numerics.Vector3;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public override string ToString() { return name; }

		// Copies a GameObject with its components and children; the copy is named "<name>(Clone)".
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Any Object that is not a GameObject, such as a component, makes this cast throw,
			// whereas Unity's Instantiate also copies components and other objects.
			GameObject source = (GameObject)original;
			GameObject clone = source.Copy(null);
			clone.name += "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.SetActive(source.activeSelf);
			return clone;
		}

		// The GameObject goes at the end of the frame.
		public static void Destroy(Object obj) { Engine.destroyed.Add((GameObject)obj); }

		public static void DestroyImmediate(Object obj)
		{
			// A component passed to Destroy or DestroyImmediate fails this cast, whereas Unity
			// removes the component alone; no OnDestroy message is sent here, unlike in Unity.
			GameObject g = (GameObject)obj;
			g.SetActive(false);
			g.transform.SetParent(null);
			foreach (Transform child in g.transform.children.ToArray()) DestroyImmediate(child.gameObject);
			Engine.objects.Remove(g);
		}

		// There is one scene and it is never unloaded.
		public static void DontDestroyOnLoad(Object target) { }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour b && activeInHierarchy) b.Activate(true);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>
		/// Matches the whole name only; Unity's GameObject.Find also accepts a path with slashes.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.Find(g => g.name == name && g.activeInHierarchy); }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Activate(value);
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (Transform child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
			SetActive(state);
		}

		// Calls the method of that name on each script of an active object.
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) received |= b.Message(methodName, value);
			// Unity reports a missing receiver as an error; this stub writes a plain log line.
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		internal void Activate(bool on)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) b.Activate(on);
			foreach (Transform child in transform.children.ToArray())
				if (child.gameObject.activeSelf) child.gameObject.Activate(on);
		}

		// Builds the copy inactive, so that its scripts wake only once it is whole.
		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.activeSelf = parent != null && activeSelf;
			copy.transform.SetParent(parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components)
				if (c != transform) copy.components.Add(c.CopyTo(copy));
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return gameObject.GetComponent<Animation>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }

		internal MethodInfo Method(string methodName)
		{
			return GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		internal object Call(MethodInfo method, object value)
		{
			object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
			return method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		// Calls the method of that name if the script has one, and says whether it had.
		internal bool Message(string methodName, object value = null)
		{
			MethodInfo method = Method(methodName);
			if (method != null) Call(method, value);
			return method != null;
		}

		internal virtual Component CopyTo(GameObject owner)
		{
			// MemberwiseClone is shallow: arrays, lists and other reference fields of a copied
			// script stay shared with the original, and references to objects in the copied
			// hierarchy are not redirected to the copies, unlike Unity's Instantiate.
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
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
				if (isEnabled == value) return;
				isEnabled = value;
				if (gameObject.activeInHierarchy) Message(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal class Routine { public IEnumerator steps; public int wakeFrame; public float wakeTime; }

		internal bool awoken, started;
		internal List<Routine> routines = new List<Routine>();

		// Runs the named method up to its first yield; the frame loop resumes it.
		public void StartCoroutine(string methodName, object value = null)
		{
			Routine routine = new Routine { steps = (IEnumerator)Call(Method(methodName), value) };
			routines.Add(routine);
			Step(routine);
		}

		internal void Resume()
		{
			foreach (Routine routine in routines.ToArray())
				if (routines.Contains(routine) && Time.frameCount >= routine.wakeFrame && Time.time >= routine.wakeTime) Step(routine);
		}

		// A yielded WaitForSeconds waits game time; anything else waits a frame.
		void Step(Routine routine)
		{
			if (!routine.steps.MoveNext()) { routines.Remove(routine); return; }
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.wakeFrame = Time.frameCount + 1;
			routine.wakeTime = wait == null ? 0 : Time.time + wait.seconds;
		}

		internal void Activate(bool on)
		{
			if (on && !awoken) { awoken = true; Message("Awake"); }
			if (enabled) Message(on ? "OnEnable" : "OnDisable");
			if (!on) routines.Clear();
		}

		internal override Component CopyTo(GameObject owner)
		{
			MonoBehaviour copy = (MonoBehaviour)base.CopyTo(owner);
			copy.awoken = copy.started = false;
			copy.routines = new List<Routine>();
			return copy;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// A new parent keeps the world position and rotation.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				SetParent(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParent(Transform value)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null) value.children.Add(this);
		}

		NM parentToWorld { get { return parentTransform == null ? NM.Identity : parentTransform.localToWorld; } }

		NM localToWorld
		{
			get { return NM.CreateScale(localScale) * NM.CreateFromQuaternion(localRotation) * NM.CreateTranslation(localPosition) * parentToWorld; }
		}

		public Vector3 position
		{
			get { return localToWorld.Translation; }
			set
			{
				NM inverse;
				NM.Invert(parentToWorld, out inverse);
				localPosition = NV.Transform(value, inverse);
			}
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : NQ.Inverse(parentTransform.rotation) * (NQ)value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Only a direct child with exactly that name is found; Unity also accepts a path such as
		/// a/b.
		/// </summary>
		public Transform Find(string childName) { return children.Find(t => t.gameObject.name == childName); }

		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			if (relativeTo == Space.World) rotation = Quaternion.Euler(eulers) * rotation;
			else localRotation = localRotation * Quaternion.Euler(eulers);
		}
	}

	public class Collider : Component { }

	public class ContextMenu : Attribute
	{
		public ContextMenu(string itemName) { }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum Space { World, Self }
}
