// Stand-in for Unity's MonoBehaviour: Invoke, coroutines and the yield instructions they wait on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Coroutines are stacks of enumerators that a MonoBehaviour steps to their first yield at
	/// once; the frame loop later checks each wait and steps them again, while Invoke keeps name
	/// and due-time pairs.
	/// </summary>
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly string methodName;
		internal readonly Stack<IEnumerator> routines = new Stack<IEnumerator>();
		internal object waitingFor;
		internal float resumeTime;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner;
			this.methodName = methodName;
			routines.Push(routine);
		}

		internal bool Ready(bool endOfFrame)
		{
			object w = waitingFor;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (w is WaitForSeconds) return Time.time >= resumeTime;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			return true;
		}

		// Runs the routine to its next yield; a yielded IEnumerator runs nested, as a coroutine inside this one.
		internal void Step()
		{
			while (routines.Count > 0)
			{
				IEnumerator top = routines.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					more = false;
				}
				if (!more)
				{
					routines.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator)
				{
					routines.Push((IEnumerator)y);
					continue;
				}
				waitingFor = y;
				if (y is WaitForSeconds) resumeTime = Time.time + ((WaitForSeconds)y).seconds;
				return;
			}
			done = true;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal readonly List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>>();

		public void Invoke(string methodName, float time)
		{
			invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time));
		}

		public bool IsInvoking(string methodName) { return invokes.Exists(i => i.Key == methodName); }
		public void CancelInvoke() { invokes.Clear(); }
		public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.Key == methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Begin(routine, null); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = PlayerLoop.FindMethod(GetType(), methodName, value);
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started on " + name);
				return null;
			}
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
			return Begin((IEnumerator)m.Invoke(this, args), methodName);
		}

		/// <summary>
		/// Starts the routine even when the object is inactive, unlike Unity, which logs an error
		/// and does not start it.
		/// </summary>
		Coroutine Begin(IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine(this, routine, methodName);
			c.Step();
			if (!c.done) coroutines.Add(c);
			return c;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in coroutines.FindAll(c => c.methodName == methodName)) c.done = true;
			coroutines.RemoveAll(c => c.methodName == methodName);
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in coroutines) c.done = true;
			coroutines.Clear();
		}
	}
}
