// Stand-in for the Unity engine's player loop, the host's part: it keeps the scene's objects and runs one frame a call.
// No renderer and no physics engine: a plain pass stands in for trigger contacts (renderer bounds that start to overlap,
// between objects that have colliders) and for a renderer entering or leaving the camera's view rectangle.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static Rect view;
		internal static List<Object> doomed = new List<Object>();
		internal static string pendingLevel;
		static float time;
		static List<Invocation> invocations = new List<Invocation>();
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
		public static HashSet<GameObject> visible = new HashSet<GameObject>();

		class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float due, repeatRate;
		}

		// A prefab made by the host is an asset: it stays out of the frame, and its clones join it.
		public static void Asset(GameObject prefab)
		{
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform.children) Asset(child.gameObject);
		}

		// All objects of the old scene go, then the scene's builder makes the new one.
		public static void Load(string scene)
		{
			foreach (GameObject go in objects.ToList()) Kill(go);
			invocations.Clear();
			touching.Clear();
			visible.Clear();
			doomed.Clear();
			pendingLevel = null;
			Application.loadedLevelName = scene;
			scenes[scene]();
		}

		public static void Step()
		{
			time += Time.deltaTime;
			foreach (MonoBehaviour b in Live()) if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
			foreach (MonoBehaviour b in Live()) if (!b.started && b.enabled) { b.started = true; Send(b, "Start"); }
			foreach (MonoBehaviour b in Live()) if (b.enabled && b.started) Send(b, "Update");
			foreach (Invocation i in invocations.ToList())
			{
				if (i.due > time || !i.target) continue;
				if (i.repeatRate > 0) i.due += i.repeatRate;
				else invocations.Remove(i);
				Send(i.target, i.method);
			}
			Contacts();
			GUI.drawn.Clear();
			foreach (MonoBehaviour b in Live()) if (b.enabled && b.started) { GUI.changed = false; Send(b, "OnGUI"); }
			foreach (Object o in doomed.ToList()) Kill(o as GameObject ?? ((Component)o).gameObject);
			doomed.Clear();
			invocations.RemoveAll(i => !i.target);
			Input.EndFrame();
			if (pendingLevel != null) Load(pendingLevel);
		}

		internal static void Schedule(MonoBehaviour target, string method, float delay, float repeatRate)
		{
			invocations.Add(new Invocation { target = target, method = method, due = time + delay, repeatRate = repeatRate });
		}

		static List<MonoBehaviour> Live()
		{
			return objects.Where(go => go.active).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Kill(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children.ToList()) Kill(child.gameObject);
			go.transform.Attach(null);
			objects.Remove(go);
		}

		static void Contacts()
		{
			List<GameObject> shown = objects.Where(go => go.active && go.renderer != null).ToList();
			List<GameObject> solid = shown.Where(go => go.GetComponent(typeof(Collider)) != null).ToList();
			for (int i = 0; i < solid.Count; i++)
				for (int j = i + 1; j < solid.Count; j++)
				{
					GameObject a = solid[i], b = solid[j];
					if (!a.renderer.bounds.Intersects(b.renderer.bounds)) touching.Remove((a, b));
					else if (touching.Add((a, b)))
					{
						Tell(a, "OnTriggerEnter", b.GetComponent(typeof(Collider)));
						Tell(b, "OnTriggerEnter", a.GetComponent(typeof(Collider)));
					}
				}
			Bounds seen = new Bounds(new Vector3(view.x + view.width / 2, view.y + view.height / 2, 0), new Vector3(view.width, view.height, 0));
			foreach (GameObject go in shown)
			{
				bool inView = go.renderer.bounds.Intersects(seen);
				if (inView == visible.Contains(go)) continue;
				if (inView) visible.Add(go); else visible.Remove(go);
				Tell(go, inView ? "OnBecameVisible" : "OnBecameInvisible");
			}
		}

		static void Tell(GameObject go, string message, params object[] args)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Send(b, message, args);
		}

		// Messages are found by name, private ones too; a script's error surfaces as it is.
		static void Send(MonoBehaviour target, string message, params object[] args)
		{
			MethodInfo m = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}
	}
}
