// Stand-in for the Unity engine: the player loop. Unity's player runs frames and loads scenes; here the host
// (a console program) and the tests drive it: they register a builder for each scene and call Frame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		// Game time added by each frame (before Time.timeScale).
		public static float FrameTime = 1f / 30f;
		// Set by Application.Quit() (and Quit()).
		public static bool QuitRequested;
		// Where Resources.Load looks (a folder of files named as the asset paths).
		public static string ResourcesFolder;

		static string dataFolder;

		// The folder under which Application.persistentDataPath and dataPath lie (and PlayerPrefs).
		public static string DataFolder
		{
			get
			{
				if (dataFolder == null)
					dataFolder = Path.Combine(Path.GetTempPath(), "unity-player-" + Guid.NewGuid().ToString("N"));
				Directory.CreateDirectory(dataFolder);
				return dataFolder;
			}
			set { dataFolder = value; }
		}

		class InvokeTimer
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float due;
			internal float rate;
		}

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, int> levelIndex = new Dictionary<string, int>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeTimer> invokes = new List<InvokeTimer>();
		static readonly List<Object> destroys = new List<Object>();
		static string pendingLevel;
		static AsyncOperation pendingLevelOperation;
		static bool inFrame;
		static bool loading;
		// The thread that runs the frames (since the last Reset): a load asked for on another (a socket's callback) waits for a frame's end.
		static System.Threading.Thread frameThread;

		// A Resources asset the host makes at that path (e.g. "Prefabs1/Char/Cony41000"). A GameObject built for it
		// (inactive, so that nothing of it awoke) is taken out of the scene and made active as a prefab: nothing of it
		// runs; Instantiate makes the live copy.
		public static void RegisterResource(string path, Object asset)
		{
			GameObject go = asset as GameObject;
			if (go != null)
			{
				foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
					objects.Remove(t.gameObject);
				go.SetActiveSilently(true);
			}
			Resources.registered[path] = asset;
		}

		// The host's builder of a scene's objects, called when that scene is loaded.
		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
			LevelIndex(name);
		}

		// One frame: time, Start, FixedUpdate, Update, coroutines and Invoke, animations, LateUpdate, end of frame, destroys, level load.
		public static void Frame()
		{
			frameThread = System.Threading.Thread.CurrentThread;
			inFrame = true;
			try
			{
				// Destroys asked for between frames (by the host, or during a level load) come first.
				DestroyQueued();
				Time.Advance(FrameTime);
				Input.NextFrame();
				foreach (MonoBehaviour mb in Behaviours())
					EnsureStarted(mb);
				while (Time.fixedDeltaTime > 0f && Time.fixedTime + Time.fixedDeltaTime <= Time.time)
				{
					Time.fixedTime += Time.fixedDeltaTime;
					Time.inFixedStep = true;
					foreach (MonoBehaviour mb in Behaviours())
					{
						if (EnsureStarted(mb))
							mb.Call("FixedUpdate", null, false);
					}
					Time.inFixedStep = false;
					Physics.Step();
				}
				foreach (MonoBehaviour mb in Behaviours())
				{
					if (EnsureStarted(mb))
						mb.Call("Update", null, false);
				}
				RunCoroutines(false);
				RunInvokes();
				// the legacy animations: their clips' keyed positions and events
				foreach (GameObject go in objects.ToArray())
				{
					Animation anim = go.activeInHierarchy ? go.GetComponent<Animation>() : null;
					if (anim != null && anim.enabled)
						anim.Step();
				}
				foreach (MonoBehaviour mb in Behaviours())
				{
					if (EnsureStarted(mb))
						mb.Call("LateUpdate", null, false);
				}
				GUI.BeginFrame();
				foreach (MonoBehaviour mb in Behaviours())
				{
					if (EnsureStarted(mb))
						mb.Call("OnGUI", null, false);
				}
				GUI.EndFrame();
				RunCoroutines(true);
				DestroyQueued();
			}
			finally
			{
				Time.inFixedStep = false;
				inFrame = false;
			}
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevelNow(level, pendingLevelOperation);
			}
		}

		public static void RunFrames(int n)
		{
			for (int i = 0; i < n; i++)
				Frame();
		}

		// Runs frames until done() holds (checked before each frame); false when maxFrames ran out first.
		public static bool RunUntil(Func<bool> done, int maxFrames)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (done())
					return true;
				Frame();
			}
			return done();
		}

		// The app goes to the background (true) or comes back (false): OnApplicationPause to all.
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.awoken && mb.gameObject.activeInHierarchy)
					mb.Call("OnApplicationPause", paused, true);
			}
		}

		// OnApplicationQuit to all; PlayerPrefs are saved, as the player does when it quits.
		public static void Quit()
		{
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.awoken && mb.gameObject.activeInHierarchy)
					mb.Call("OnApplicationQuit", null, false);
			}
			PlayerPrefs.Save();
			QuitRequested = true;
		}

		// For tests: every object destroyed at once, no level loaded, time at 0, PlayerPrefs and keys cleared.
		// The registered scenes stay.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null)
					DestroyNow(go);
			}
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
			pendingLevel = null;
			pendingLevelOperation = null;
			frameThread = null;
			loading = false;
			QuitRequested = false;
			Application.loadedLevelName = "";
			Application.isLoadingLevel = false;
			Time.Reset();
			Input.Reset();
			Physics.Reset();
			PlayerPrefs.Clear();
			Resources.Clear();
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		internal static GameObject[] LiveObjects()
		{
			return objects.ToArray();
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component c in go.components)
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null)
						list.Add(mb);
				}
			}
			return list;
		}

		// Start before the first Update of an enabled script on an active object; true when it may run.
		static bool EnsureStarted(MonoBehaviour mb)
		{
			if (!mb.IsLive || !mb.enabled || !mb.gameObject.activeInHierarchy)
				return false;
			if (!mb.started)
			{
				mb.started = true;
				mb.Call("Start", null, false);
			}
			return mb.IsLive;
		}

		// Level loads: at the end of the current frame, or at once outside a frame.
		internal static void LoadLevel(string name, AsyncOperation operation)
		{
			Application.isLoadingLevel = true;
			if (inFrame || loading || (frameThread != null && frameThread != System.Threading.Thread.CurrentThread))
			{
				pendingLevel = name;
				pendingLevelOperation = operation;
			}
			else
				LoadLevelNow(name, operation);
		}

		// A load asked for during a load (by a builder, Awake or OnLevelWasLoaded) waits for the end of the next frame.
		static void LoadLevelNow(string name, AsyncOperation operation)
		{
			pendingLevelOperation = null;
			loading = true;
			try
			{
				LoadLevel0(name, operation);
			}
			finally
			{
				loading = false;
			}
		}

		static void LoadLevel0(string name, AsyncOperation operation)
		{
			Application.isLoadingLevel = true;
			// the outgoing scene goes inactive as a whole, then its objects get OnDisable and are destroyed: no script
			// of it sees another part of it still active (and calls on it) while it is torn down
			List<GameObject> outgoing = new List<GameObject>();
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null && !go.keepOnLoad && !go.destroyed)
					outgoing.Add(go);
			}
			List<GameObject> active = outgoing.FindAll(go => go.activeInHierarchy);
			foreach (GameObject go in outgoing)
				go.SetActiveSilently(false);
			foreach (GameObject go in outgoing)
			{
				if (active.Contains(go) && !go.destroyed)
					go.OnDeactivated();
				DestroyNow(go);
			}
			int index = LevelIndex(name);
			Application.loadedLevelName = name;
			Action build;
			if (scenes.TryGetValue(name, out build))
			{
				try
				{
					build();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
			else
				Debug.LogWarning("Level '" + name + "' has no scene registered: it is loaded empty.");
			Application.isLoadingLevel = pendingLevel != null;
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy)
					mb.Call("OnLevelWasLoaded", index, true);
			}
			if (operation != null)
				operation.Finish();
		}

		static int LevelIndex(string name)
		{
			int index;
			if (!levelIndex.TryGetValue(name, out index))
				levelIndex[name] = index = levelIndex.Count;
			return index;
		}

		internal static void QueueDestroy(Object target)
		{
			destroys.Add(target);
		}

		static void DestroyQueued()
		{
			Object[] due = destroys.ToArray();
			destroys.Clear();
			foreach (Object target in due)
				DestroyNow(target);
		}

		internal static void DestroyNow(Object target)
		{
			if (target.destroyed)
				return;
			GameObject go = target as GameObject;
			if (go != null)
			{
				if (go.activeInHierarchy)
					go.OnDeactivated();
				DestroyTree(go);
				go.transform.SetParentSilently(null);
				return;
			}
			if (target is Transform)
			{
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.", target);
				return;
			}
			MonoBehaviour mb = target as MonoBehaviour;
			if (mb != null)
			{
				mb.Deactivate();
				if (mb.awoken)
					mb.Call("OnDestroy", null, false);
				ForgetBehaviour(mb);
			}
			Component c = target as Component;
			if (c != null && c.gameObject != null)
				c.gameObject.components.Remove(c);
			target.destroyed = true;
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray())
				DestroyTree(child.gameObject);
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null)
				{
					if (mb.awoken)
						mb.Call("OnDestroy", null, false);
					ForgetBehaviour(mb);
				}
				c.destroyed = true;
			}
			go.destroyed = true;
			objects.Remove(go);
		}

		static void ForgetBehaviour(MonoBehaviour mb)
		{
			StopCoroutines(mb);
			invokes.RemoveAll(t => t.owner == (object)mb);
		}

		// Coroutines: run at once to their first yield, then resumed by the frames as their yield says.
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine(owner, routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.owner == (object)owner)
					Finish(co);
			}
		}

		static void Finish(Coroutine co)
		{
			co.done = true;
			coroutines.Remove(co);
		}

		static void Advance(Coroutine co)
		{
			bool more;
			try
			{
				more = co.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e, co.owner);
				more = false;
			}
			if (!more || co.done)
			{
				Finish(co);
				return;
			}
			object yielded = co.routine.Current;
			co.yieldFrame = Time.frameCount;
			co.waitFor = yielded;
			if (yielded is WaitForSeconds)
				co.resumeTime = Time.time + ((WaitForSeconds)yielded).seconds;
			else if (yielded is IEnumerator)
				co.waitFor = StartCoroutine(co.owner, (IEnumerator)yielded);
		}

		static bool Due(Coroutine co)
		{
			object wait = co.waitFor;
			if (Time.frameCount <= co.yieldFrame)
				return false;
			if (wait is WaitForSeconds)
				return Time.time >= co.resumeTime;
			if (wait is WWW)
				return ((WWW)wait).isDone;
			if (wait is AsyncOperation)
				return ((AsyncOperation)wait).isDone;
			if (wait is Coroutine)
				return ((Coroutine)wait).done;
			return true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done)
					continue;
				if (co.owner.destroyed)
				{
					Finish(co);
					continue;
				}
				if ((co.waitFor is WaitForEndOfFrame) != endOfFrame)
					continue;
				if (endOfFrame || Due(co))
					Advance(co);
			}
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
		{
			invokes.Add(new InvokeTimer { owner = owner, method = method, due = Time.time + time, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(t => t.owner == (object)owner && (method == null || t.method == method));
		}

		static void RunInvokes()
		{
			foreach (InvokeTimer t in invokes.ToArray())
			{
				if (!invokes.Contains(t) || t.due > Time.time)
					continue;
				if (t.rate > 0f)
					t.due += t.rate;
				else
					invokes.Remove(t);
				if (!t.owner.Call(t.method, null, false))
					Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.", t.owner);
			}
		}
	}
}
