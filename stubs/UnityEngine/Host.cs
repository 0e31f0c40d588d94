// Stand-in for the Unity engine API (Unity cannot run here): the host's side, which Unity keeps
// inside the engine and has no public name for. The program that plays the game registers the
// levels, holds keys, clicks, keeps prefabs out of the scene and runs frames through this class.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Host's side: Levels[i] builds level i into the empty scene.</summary>
		public static readonly List<Action> Levels = new List<Action>();

		/// <summary>Host's side: what the GUI drew in the last frame (texture name or "Button", and where).</summary>
		public static readonly List<(string name, Rect rect)> Gui = new List<(string, Rect)>();

		/// <summary>Host's side: the name of every clip played, in order.</summary>
		public static readonly List<string> Sounds = new List<string>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
		internal static (float x, float y)? click;
		internal static int pendingLevel = -1;
		static readonly List<(double due, Object owner, Action action, string method)> timers = new List<(double, Object, Action, string)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>The active objects of the scene.</summary>
		public static IEnumerable<GameObject> Scene => objects.Where(g => g.activeInHierarchy);

		/// <summary>Host's side: these keys are held from the next frame on, and no others.</summary>
		public static void Hold(IEnumerable<KeyCode> keys)
		{
			held.Clear();
			held.UnionWith(keys);
		}

		/// <summary>Host's side: a click at that screen pixel (origin top left) in the next frame.</summary>
		public static void Click(float x, float y) => click = (x, y);

		/// <summary>Host's side: keeps the object and its children out of the scene, to be instantiated.</summary>
		public static void MakePrefab(GameObject prefab)
		{
			objects.Remove(prefab);
			foreach (var child in prefab.transform.children)
				MakePrefab(child.gameObject);
		}

		/// <summary>
		/// Host's side: one frame of 1/60 s. Awake, then for each enabled script on an active object
		/// Start (on its first frame), FixedUpdate and the physics step (unless time is stopped),
		/// Update, the invokes, coroutine waits and destroys that are due, OnGUI, and last a level load.
		/// </summary>
		public static void RunFrame()
		{
			if (pendingLevel >= 0)
				Load();
			Gui.Clear();
			Time.deltaTime = Time.timeScale / 60;
			Time.now += Time.deltaTime;
			foreach (var script in Scripts())
				Wake(script);
			if (Time.timeScale > 0)
			{
				Each("FixedUpdate");
				Physics.Step(Time.deltaTime);
			}
			Each("Update");
			if (Time.timeScale > 0)
			{
				var due = timers.Where(t => t.due <= Time.now).OrderBy(t => t.due).ToList();
				timers.RemoveAll(t => t.due <= Time.now);
				foreach (var timer in due)
					if (timer.owner)
						timer.action();
			}
			Each("OnGUI");
			click = null;
			heldBefore = new HashSet<KeyCode>(held);
			if (pendingLevel >= 0)
				Load();
		}

		internal static void Later(float seconds, Object owner, Action action, string method = null) => timers.Add((Time.now + seconds, owner, action, method));

		internal static bool Pending(Object owner, string method) => timers.Any(t => ReferenceEquals(t.owner, owner) && t.method == method);

		static List<MonoBehaviour> Scripts() => Scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		static void Wake(MonoBehaviour script)
		{
			if (script.awoken)
				return;
			script.awoken = true;
			Send(script, "Awake");
		}

		static void Each(string message)
		{
			foreach (var script in Scripts())
				if (script && script.enabled && script.gameObject.activeInHierarchy)
				{
					Wake(script);
					if (!script.started)
					{
						script.started = true;
						Send(script, "Start");
					}
					Send(script, message);
				}
		}

		internal static void SendAll(GameObject target, string message, object argument)
		{
			foreach (var script in target.components.OfType<MonoBehaviour>().ToList())
				Send(script, message, argument);
		}

		/// <summary>Calls the script's method of that name, if it has one; what it throws is logged, as Unity does.</summary>
		internal static void Send(MonoBehaviour script, string message, object argument = null)
		{
			var key = (script.GetType(), message);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		static void Load()
		{
			foreach (var g in objects.ToList())
				g.Remove();
			timers.Clear();
			Physics.Reset();
			Application.loadedLevel = pendingLevel;
			pendingLevel = -1;
			Levels[Application.loadedLevel]();
		}
	}
}
