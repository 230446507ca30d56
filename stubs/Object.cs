// Stands in for Unity: the engine's objects, components and behaviours (UnityEngine), only the members
// that the game's scripts call. Not the engine; the player loop in PlayerLoop.cs drives them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool b_destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in Unity, a destroyed object tests false.
		public static implicit operator bool(Object obj) { return (object)obj != null && !obj.b_destroyed; }

		public static void Destroy(Object obj) { PlayerLoop.toDestroy.Add(obj); }

		public static void DontDestroyOnLoad(Object obj)
		{
			Transform transform = obj is GameObject ? ((GameObject)obj).transform : ((Component)obj).transform;
			transform.root.gameObject.b_kept = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in PlayerLoop.objects)
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
			}
			return found.ToArray();
		}

		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool b_active = true;
		internal bool b_kept;
		Transform ownTransform;

		public GameObject(string name)
		{
			this.name = name;
			ownTransform = (Transform) AddComponent(typeof(Transform));
			PlayerLoop.objects.Add(this);
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return (Renderer) GetComponent(typeof(Renderer)); } }
		public Camera camera { get { return (Camera) GetComponent(typeof(Camera)); } }
		public bool activeSelf { get { return b_active; } }
		public bool activeInHierarchy { get { return b_active && !b_destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Only the flag changes here, unlike Unity, which sends OnEnable or OnDisable to the
		/// object's scripts.
		/// </summary>
		public void SetActive(bool value) { b_active = value; }

		public static GameObject Find(string name)
		{
			// Only whole names match here, unlike Unity, where a name containing '/' is followed
			// as a path through the hierarchy.
			foreach (GameObject go in PlayerLoop.objects)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		// Finds the class by name in the loaded assemblies, as Unity's AddComponent(string) does.
		public Component AddComponent(string className)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type type in assembly.GetTypes())
					if (type.Name == className && typeof(Component).IsAssignableFrom(type)) return AddComponent(type);
			Debug.LogError("Can't add component '" + className + "': no such class");
			return null;
		}

		public Component AddComponent(Type type)
		{
			// Awake waits for the next PlayerLoop.Step here, unlike Unity, which calls it at once
			// when the object is active.
			Component component = (Component) Activator.CreateInstance(type);
			component.owner = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			if (activeInHierarchy)
			{
				foreach (Component c in components) if (type.IsInstanceOfType(c)) found.Add(c);
				foreach (Transform child in transform) found.AddRange(child.gameObject.GetComponentsInChildren(type));
			}
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public override string name { get { return owner.name; } set { owner.name = value; } }
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Camera camera { get { return owner.camera; } }

		public Component GetComponent(Type type) { return owner.GetComponent(type); }
	}

	public class Transform : Component, IEnumerable
	{
		Vector3 worldPosition;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localScale = new Vector3(1, 1, 1);

		// Children keep their offset: moving a parent moves them along.
		public Vector3 position
		{
			get { return worldPosition; }
			set
			{
				foreach (Transform child in children)
					child.position = new Vector3(child.position.x + value.x - worldPosition.x, child.position.y + value.y - worldPosition.y, child.position.z + value.z - worldPosition.z);
				worldPosition = value;
			}
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool b_awoken;
		internal bool b_started;

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(this, routine);
			PlayerLoop.coroutines.Add(coroutine);
			coroutine.Advance();
			return coroutine;
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return StartCoroutine((IEnumerator) method.Invoke(this, new object[] { value }));
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// A running coroutine: it goes on frame by frame from one yield to the next.
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		IEnumerator routine;
		object waitingFor;
		int resumeFrame;
		float resumeTime;
		internal bool b_done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

		internal bool b_isReady
		{
			get
			{
				if (waitingFor is Coroutine) return ((Coroutine) waitingFor).b_done;
				if (waitingFor is WaitForSeconds) return Time.time >= resumeTime;
				return PlayerLoop.frame >= resumeFrame;
			}
		}

		internal void Advance()
		{
			try
			{
				b_done = !routine.MoveNext();
			}
			catch (Exception e)
			{
				PlayerLoop.LogException(e);
				b_done = true;
			}
			if (b_done) return;
			waitingFor = routine.Current;
			resumeFrame = PlayerLoop.frame + 1;
			if (waitingFor is WaitForSeconds) resumeTime = Time.time + ((WaitForSeconds) waitingFor).seconds;
		}
	}
}
