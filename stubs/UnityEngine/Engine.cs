// A plain stand-in of Unity's engine: the part that Unity's player does. It holds the table of scenes
// by build index and name, each built by a method that the host hands in, runs frames of a fixed step
// with the scripts' messages and coroutines, holds a key for one frame, hands a contact to the scripts
// and lists the live objects. SceneManager below asks it for scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// <summary>A running coroutine, as StartCoroutine hands it back.</summary>
	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator steps;
		internal bool invoke, dead;
		internal float wait;
		internal int frame;
	}

	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static (string name, Action build)[] scenes;
		static bool building;
		static int frame;
		internal static int activeScene, pendingScene = -1;
		internal static AsyncOperation loading;

		/// <summary>Where the lines go that the game writes: logs, opened addresses and loaded scenes.</summary>
		public static Action<string> Output;
		public static bool QuitRequested;
		public static IEnumerable<GameObject> Objects => objects;
		public static IEnumerable<MonoBehaviour> Scripts =>
			objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray());

		/// <summary>Starts the player with its scenes in build order and loads scene 0.</summary>
		public static void Start(params (string name, Action build)[] sceneTable)
		{
			scenes = sceneTable;
			QuitRequested = false;
			loading = null;
			Load(0);
		}

		public static void Frame(float step)
		{
			frame++;
			Time.deltaTime = step * Time.timeScale;
			foreach (var script in Scripts.Where(s => s.live && !s.started).ToList())
			{
				script.started = true;
				Send(script, "Start");
			}
			Each("FixedUpdate");
			Each("Update");
			foreach (var routine in routines.ToArray())
				if (!routine.dead && routine.frame < frame && (routine.wait -= Time.deltaTime) <= 1e-4f)
					Step(routine);
			routines.RemoveAll(r => r.dead);
			Input.EndFrame();
			if (loading != null && loading.allowSceneActivation)
			{
				loading.isDone = true;
				pendingScene = loading.scene;
				loading = null;
			}
			else if (loading != null)
				loading.progress = Math.Min(0.9f, loading.progress + 0.02f);
			if (pendingScene >= 0)
				Load(pendingScene);
		}

		/// <summary>Holds the key down for the next frame; it comes up in the frame after.</summary>
		public static void Press(KeyCode key) => Input.held.Add(key);

		/// <summary>The contact messages for meeting another object go to each active script.</summary>
		public static void Touch(GameObject other)
		{
			var collider = other.GetComponent<Collider>();
			var collision = new Collision { gameObject = other };
			foreach (var script in Scripts)
				if (script.live && script.GetComponent<Collider>()?.enabled != false)
				{
					Send(script, "OnTriggerEnter", collider);
					Send(script, "OnTriggerStay", collider);
					Send(script, "OnCollisionEnter", collision);
				}
		}

		/// <summary>Calls a script's method by name, private ones too; one that returns IEnumerator runs as a coroutine.</summary>
		public static void Send(MonoBehaviour script, string message, params object[] args)
		{
			var key = (script.GetType(), message);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null || method.GetParameters().Length != args.Length)
				return;
			object result = null;
			try
			{
				result = method.Invoke(script, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			if (result is IEnumerator routine)
				StartRoutine(script, routine, false);
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator steps, bool invoke)
		{
			var routine = new Coroutine { owner = owner, steps = steps, invoke = invoke };
			routines.Add(routine);
			Step(routine);
			return routine;
		}

		internal static void StopRoutines(Component owner, bool invokesOnly)
		{
			foreach (var routine in routines)
				if (routine.owner == owner && (routine.invoke || !invokesOnly))
					routine.dead = true;
		}

		/// <summary>Awake, OnEnable and OnDisable for each script whose object or enabled flag changed.</summary>
		internal static void Refresh()
		{
			if (building)
				return;
			foreach (var script in Scripts)
			{
				if (!script.gameObject.activeInHierarchy)
					StopRoutines(script, false);
				else if (!script.awoken)
				{
					script.awoken = true;
					Send(script, "Awake");
				}
				if (script.live != script.isActiveAndEnabled)
				{
					script.live = !script.live;
					Send(script, script.live ? "OnEnable" : "OnDisable");
				}
			}
		}

		internal static AsyncOperation LoadAsync(string sceneName) =>
			loading = new AsyncOperation { scene = Array.FindIndex(scenes, s => s.name == sceneName) };

		static void Each(string message)
		{
			foreach (var script in Scripts)
				if (script.live && script.started)
					Send(script, message);
		}

		static void Step(Coroutine routine)
		{
			routine.frame = frame;
			if (routine.steps.MoveNext())
				routine.wait = routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0;
			else
				routine.dead = true;
		}

		static void Load(int index)
		{
			building = true;
			foreach (var script in Scripts.Where(s => s.live))
			{
				script.live = false;
				Send(script, "OnDisable");
			}
			routines.Clear();
			objects = new List<GameObject>();
			activeScene = index;
			pendingScene = -1;
			scenes[index].build();
			building = false;
			Output?.Invoke("scene " + scenes[index].name);
			Refresh();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
		public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.LoadAsync(sceneName);
		public static Scene GetActiveScene() => new Scene { buildIndex = Engine.activeScene };
	}
}
