// Stand-in for the Unity engine: the player loop. Not part of Unity's API: the driver and the tests
// use Engine to register scenes and prefabs, run frames and reset the world.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();
		internal static string pendingLevel;

		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		public static readonly List<string> log = new List<string>();
		public static string sceneName { get; internal set; }
		public static bool quitRequested { get; internal set; }
		public static event Action<string> onLog;

		public const float FrameSeconds = 1f / 60f;

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static bool downloading { get { return coroutines.Any(c => c.waitFor != null && !c.waitFor.isDone); } }

		internal static void Write(string line)
		{
			log.Add(line);
			onLog?.Invoke(line);
		}

		internal static void LogException(Exception e)
		{
			Write("EXCEPTION: " + e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
		}

		internal static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e) { LogException(e); }
		}

		/// <summary>Destroys every object and clears the stand-ins, the clock and the input.</summary>
		public static void Reset(string dataPath, int seed = 0)
		{
			foreach (GameObject go in objects.ToList()) Remove(go);
			objects.Clear();
			coroutines.Clear();
			toDestroy.Clear();
			contacts.Clear();
			log.Clear();
			pendingLevel = null;
			sceneName = null;
			quitRequested = false;
			Time.Reset();
			Input.Clear();
			Input.acceleration = Vector3.zero;
			Random.seed = seed;
			Application.persistentDataPath = dataPath;
			PlayerPrefs.Load();
			PlugIns.Reset();
		}

		/// <summary>Plays one frame of 1/60 s (times Time.timeScale).</summary>
		public static void Frame()
		{
			Time.Advance();
			PlugIns.BeforeFrame();
			List<MonoBehaviour> behaviours = Behaviours();
			foreach (MonoBehaviour mb in behaviours)
			{
				if (mb.started || mb.destroyed || !mb.enabled) continue;
				mb.started = true;
				if (mb.CallMessage("Start") is System.Collections.IEnumerator routine) mb.StartCoroutine(routine);
			}
			foreach (MonoBehaviour mb in behaviours)
				if (mb.started && !mb.destroyed && mb.enabled && !mb.gameObject.destroyed) mb.CallMessage("Update");
			RunInvokes();
			foreach (Coroutine co in coroutines.ToList()) Step(co);
			Collide();
			EndOfFrame();
			Input.Clear();
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / FrameSeconds) && !quitRequested; i++) Frame();
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(o => !o.destroyed).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void RunInvokes()
		{
			foreach (MonoBehaviour mb in Behaviours())
			{
				List<KeyValuePair<string, float>> due = mb.invokes.Where(i => i.Value <= Time.time).ToList();
				foreach (KeyValuePair<string, float> call in due)
				{
					if (mb.destroyed || mb.gameObject.destroyed) break;
					mb.invokes.Remove(call);
					mb.CallMessage(call.Key);
				}
			}
		}

		internal static void Step(Coroutine co)
		{
			if (co.owner.destroyed || co.owner.gameObject.destroyed) { coroutines.Remove(co); return; }
			if (co.waitFor != null && !co.waitFor.isDone) return;
			if (co.resumeAt > Time.time) return;
			co.waitFor = null;
			while (co.routines.Count > 0)
			{
				System.Collections.IEnumerator top = co.routines.Peek();
				if (!top.MoveNext()) { co.routines.Pop(); continue; }
				object current = top.Current;
				if (current is WaitForSeconds wait) co.resumeAt = Time.time + wait.seconds;
				else if (current is WWW www) co.waitFor = www;
				else if (current is System.Collections.IEnumerator inner) { co.routines.Push(inner); continue; }
				return;
			}
			coroutines.Remove(co);
		}

		static void Collide()
		{
			List<BoxCollider> colliders = objects.Where(o => !o.destroyed)
				.SelectMany(o => o.components.OfType<BoxCollider>()).ToList();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					BoxCollider a = colliders[i], b = colliders[j];
					if (a.gameObject.destroyed || b.gameObject.destroyed) continue;
					if (!a.Overlaps(b)) { contacts.Remove((a, b)); continue; }
					if (!contacts.Add((a, b))) continue;
					a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b });
					b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a });
				}
			contacts.RemoveWhere(p => p.Item1.gameObject.destroyed || p.Item2.gameObject.destroyed);
		}

		internal static void DestroyLater(Object obj) { toDestroy.Add(obj); }

		static void EndOfFrame()
		{
			while (toDestroy.Count > 0)
			{
				Object obj = toDestroy[0];
				toDestroy.RemoveAt(0);
				if (obj is GameObject go) Remove(go);
				else if (obj is Component c && !c.destroyed)
				{
					c.destroyed = true;
					if (c is MonoBehaviour mb) mb.CallMessage("OnDisable");
					c.gameObject.components.Remove(c);
				}
			}
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
		}

		static void Remove(GameObject go)
		{
			if (go.destroyed) return;
			go.destroyed = true;
			foreach (Transform child in go.transform.children.ToList()) Remove(child.gameObject);
			foreach (Component c in go.components)
			{
				if (c is MonoBehaviour mb && !c.destroyed) mb.CallMessage("OnDisable");
				c.destroyed = true;
			}
			go.transform.parent = null;
			objects.Remove(go);
		}

		internal static void LoadScene(string level)
		{
			if (!scenes.TryGetValue(level, out Action build))
			{
				Debug.LogError("Level '" + level + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.Where(o => !o.persistent).ToList()) Remove(go);
			contacts.Clear();
			PlugIns.SceneUnloaded();
			sceneName = level;
			Debug.Log("Loaded scene " + level);
			build();
		}

		/// <summary>What the screen shows: scene, visible objects, controls and the open alert.</summary>
		public static string Show()
		{
			List<string> lines = new List<string> { "scene: " + sceneName };
			Dictionary<string, int> repeats = new Dictionary<string, int>();
			foreach (GameObject go in objects.Where(o => !o.destroyed && o.renderer != null && o.renderer.enabled
				&& o.transform.localScale.x != 0f && o.transform.localScale.y != 0f))
			{
				string line = PlugIns.Describe(go);
				if (line == null) { repeats[go.name] = repeats.TryGetValue(go.name, out int n) ? n + 1 : 1; continue; }
				exScreenPosition screen = go.GetComponent<exScreenPosition>();
				string where = screen != null ? "screen (" + screen.x + ", " + screen.y + ")" : go.transform.position.ToString();
				lines.Add("  " + go.name + line + " at " + where);
			}
			foreach (KeyValuePair<string, int> r in repeats) lines.Add("  " + r.Key + " x" + r.Value);
			lines.AddRange(PlugIns.Controls());
			return string.Join(Environment.NewLine, lines);
		}
	}
}
