// Stand-in for the Unity engine: MonoBehaviour, the base of the scripts, with its messages, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		// Methods found by name on each script type (public or private, with 0 or 1 parameter), most derived first.
		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

		internal bool awoken;
		internal bool started;
		// OnEnable was called and no OnDisable since.
		bool live;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!", this);
				return null;
			}
			return PlayerLoop.StartCoroutine(this, routine);
		}

		public void StopAllCoroutines()
		{
			PlayerLoop.StopCoroutines(this);
		}

		// Calls the named method (no parameters) after time seconds of game time.
		public void Invoke(string methodName, float time)
		{
			PlayerLoop.AddInvoke(this, methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			PlayerLoop.AddInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke()
		{
			PlayerLoop.CancelInvoke(this, null);
		}

		public void CancelInvoke(string methodName)
		{
			PlayerLoop.CancelInvoke(this, methodName);
		}

		// The object became active (or this was added to an active one): Awake once, then OnEnable if enabled.
		internal void Activate()
		{
			if (!awoken)
			{
				awoken = true;
				Call("Awake", null, false);
			}
			if (enabled && !live && !destroyed && gameObject.activeInHierarchy)
			{
				live = true;
				Call("OnEnable", null, false);
			}
		}

		internal void Deactivate()
		{
			if (live)
			{
				live = false;
				Call("OnDisable", null, false);
			}
			PlayerLoop.StopCoroutines(this);
		}

		internal void EnabledChanged()
		{
			if (!awoken || destroyed || !gameObject.activeInHierarchy)
				return;
			if (enabled && !live)
			{
				live = true;
				Call("OnEnable", null, false);
			}
			else if (!enabled && live)
			{
				live = false;
				Call("OnDisable", null, false);
			}
		}

		internal bool IsLive
		{
			get { return live && !destroyed; }
		}

		// A message with an optional argument (SendMessage); false when this script has no such method.
		internal bool CallMessage(string methodName, object value)
		{
			return Call(methodName, value, value != null);
		}

		// Calls the method of that name; an IEnumerator result runs as a coroutine; exceptions are logged.
		internal bool Call(string methodName, object value, bool withValue)
		{
			MethodInfo method = FindMethod(methodName, value, withValue);
			if (method == null)
				return false;
			ParameterInfo[] ps = method.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
			{
				object arg = value;
				if (arg == null && ps[0].ParameterType.IsValueType)
					arg = Activator.CreateInstance(ps[0].ParameterType);
				args = new object[] { arg };
			}
			try
			{
				IEnumerator routine = method.Invoke(this, args) as IEnumerator;
				if (routine != null && !destroyed)
					StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException, this);
			}
			return true;
		}

		MethodInfo FindMethod(string methodName, object value, bool withValue)
		{
			MethodInfo[] candidates;
			lock (methodCache)
			{
				Dictionary<string, MethodInfo[]> byName;
				Type type = GetType();
				if (!methodCache.TryGetValue(type, out byName))
					methodCache[type] = byName = new Dictionary<string, MethodInfo[]>();
				if (!byName.TryGetValue(methodName, out candidates))
					byName[methodName] = candidates = Lookup(type, methodName);
			}
			MethodInfo noArg = null;
			foreach (MethodInfo m in candidates)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0)
				{
					if (!withValue)
						return m;
					if (noArg == null)
						noArg = m;
				}
				else if (withValue && ps[0].ParameterType.IsInstanceOfType(value))
					return m;
			}
			if (noArg != null)
				return noArg;
			return !withValue && candidates.Length > 0 ? candidates[0] : null;
		}

		static MethodInfo[] Lookup(Type type, string methodName)
		{
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == methodName && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
						list.Add(m);
				}
			}
			return list.ToArray();
		}
	}

	public class YieldInstruction
	{
	}

	// A running coroutine; yielding it waits until it has finished.
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal object waitFor;
		internal int yieldFrame;
		internal float resumeTime;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}
	}

	// Waits the given seconds of game time (scaled by Time.timeScale).
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// Resumes at the end of the frame, after LateUpdate.
	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}
}
