// Stand-in for the engine's coroutines: YieldInstruction, Coroutine, WaitForSeconds.
// `yield return null` (or a WWW) waits a frame, WaitForSeconds game time, a Coroutine until it has finished.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal bool done;
		readonly IEnumerator routine;
		int yieldFrame;
		float resumeAt;
		Coroutine waitingFor;
		readonly List<Coroutine> waiters = new List<Coroutine>();

		internal Coroutine(IEnumerator routine, MonoBehaviour owner)
		{
			this.routine = routine;
			this.owner = owner;
		}

		internal bool Ready()
		{
			return !done && waitingFor == null && Engine.frame > yieldFrame && Engine.time + 0.0001f >= resumeAt;
		}

		// Runs up to the next yield, or to the end (then the coroutines waiting for this one go on).
		internal void Advance()
		{
			while (!done)
			{
				object current = null;
				bool more;
				try
				{
					more = routine.MoveNext();
					if (more)
						current = routine.Current;
				}
				catch (Exception e)
				{
					Engine.LogException(e);
					more = false;
				}
				if (!more)
				{
					Finish();
					return;
				}
				Coroutine inner = current as Coroutine;
				if (inner != null)
				{
					if (inner.done)
						continue;
					waitingFor = inner;
					inner.waiters.Add(this);
					return;
				}
				WaitForSeconds wait = current as WaitForSeconds;
				yieldFrame = Engine.frame;
				resumeAt = wait != null ? Engine.time + wait.seconds : 0;
				return;
			}
		}

		void Finish()
		{
			done = true;
			Engine.coroutines.Remove(this);
			foreach (Coroutine waiter in waiters.ToArray())
			{
				waiter.waitingFor = null;
				waiter.Advance();
			}
			waiters.Clear();
		}
	}
}
