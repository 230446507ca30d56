// Stands in for Unity: the player loop that the engine runs, with only what the start needs: scenes
// registered by name, loading the first, one frame step and a click at a screen point.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		static List<string> sceneNames = new List<string>();
		static Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Object> toDestroy = new List<Object>();
		internal static List<AsyncOperation> loadings = new List<AsyncOperation>();
		internal static string levelToLoad;
		internal static int frame;
		static bool b_isClicked;

		// The builder makes the scene's objects, as the scene file would hold them.
		public static void RegisterScene(string name, Action build)
		{
			if (!sceneBuilders.ContainsKey(name)) sceneNames.Add(name);
			sceneBuilders[name] = build;
		}

		// A new launch: an empty world at time 0, then the first scene.
		public static void LoadFirstScene()
		{
			foreach (GameObject go in objects.ToArray()) go.b_kept = false;
			coroutines.Clear();
			toDestroy.Clear();
			loadings.Clear();
			levelToLoad = null;
			frame = 0;
			Load(sceneNames[0]);
		}

		// One frame: Awake, Start, the click's OnMouseDown, Update, the coroutines, the loads.
		public static void Step()
		{
			Input.b_mouseDown = b_isClicked;
			b_isClicked = false;
			foreach (MonoBehaviour b in Behaviours())
				if (!b.b_awoken && b.gameObject.activeInHierarchy) { b.b_awoken = true; Send(b, "Awake"); }
			foreach (MonoBehaviour b in Behaviours())
				if (!b.b_started && b.enabled && b.gameObject.activeInHierarchy)
				{
					b.b_started = true;
					IEnumerator routine = Send(b, "Start") as IEnumerator;
					if (routine != null) b.StartCoroutine(routine);
				}
			RaycastHit hit;
			if (Input.b_mouseDown && Physics.Raycast(new Ray(Input.mousePosition), out hit))
				foreach (MonoBehaviour b in Behaviours()) if (b.gameObject == hit.collider.gameObject) Send(b, "OnMouseDown");
			foreach (MonoBehaviour b in Behaviours())
				if (b.b_started && b.enabled && b.gameObject.activeInHierarchy) Send(b, "Update");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.owner.gameObject.activeInHierarchy) c.b_done = true;
				else if (c.b_isReady) c.Advance();
			}
			coroutines.RemoveAll(c => c.b_done);
			foreach (AsyncOperation operation in loadings.ToArray())
			{
				if (operation.progress >= 0.9f && operation.allowSceneActivation)
				{
					loadings.Remove(operation);
					operation.progress = 1;
					levelToLoad = operation.levelName;
				}
				else operation.progress = Math.Min(0.9f, operation.progress + 0.3f);
			}
			foreach (Object obj in toDestroy) DestroyNow(obj);
			toDestroy.Clear();
			if (levelToLoad != null) Load(levelToLoad);
			levelToLoad = null;
			frame++;
		}

		// A click at a screen point: OnMouseDown on what its ray hits, and GetMouseButtonDown in that frame.
		public static void Click(Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
			b_isClicked = true;
			Step();
		}

		static void Load(string name)
		{
			if (!sceneBuilders.ContainsKey(name))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded: it isn't registered");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (!go.transform.root.gameObject.b_kept) DestroyNow(go);
			Application.loadedLevelName = name;
			sceneBuilders[name]();
		}

		static void DestroyNow(Object obj)
		{
			obj.b_destroyed = true;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				((Component) obj).gameObject.components.Remove((Component) obj);
				return;
			}
			objects.Remove(go);
			foreach (Transform child in go.transform) DestroyNow(child.gameObject);
			go.transform.parent = null;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components) if (c is MonoBehaviour) found.Add((MonoBehaviour) c);
			return found;
		}

		// Calls a script's message, public or not; an exception goes to the log and the loop goes on.
		static object Send(MonoBehaviour behaviour, string message)
		{
			if (behaviour.b_destroyed) return null;
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try
			{
				return method == null ? null : method.Invoke(behaviour, null);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
				return null;
			}
		}

		internal static void LogException(Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
	}
}
