// Stand-in for UnityEngine.MonoBehaviour: coroutines, Invoke and InvokeRepeating.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, startQueued, enabledCalled;

		public Coroutine StartCoroutine(IEnumerator routine) { return FrameLoop.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)FrameLoop.Call(this, FrameLoop.FindMessage(GetType(), methodName, 0), null));
		}
		public void StopCoroutine(IEnumerator routine) { FrameLoop.StopCoroutines(this, c => c.routine == routine); }
		public void StopCoroutine(Coroutine routine) { FrameLoop.StopCoroutines(this, c => c == routine); }
		public void StopCoroutine(string methodName) { FrameLoop.StopCoroutines(this, c => c.methodName == methodName); }
		public void StopAllCoroutines() { FrameLoop.StopCoroutines(this, c => true); }

		public void Invoke(string methodName, float time) { FrameLoop.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { FrameLoop.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { FrameLoop.CancelInvokes(this, null); }
		public void CancelInvoke(string methodName) { FrameLoop.CancelInvokes(this, methodName); }
		public bool IsInvoking(string methodName) { return FrameLoop.IsInvoking(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal object waitingOn;
		internal float resumeAt;
		internal bool done;
		internal int readyFrame;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}

	public sealed class WaitForSecondsRealtime : CustomYieldInstruction
	{
		readonly float until;
		public WaitForSecondsRealtime(float time) { until = Time.realtimeSinceStartup + time; }
		public override bool keepWaiting { get { return Time.realtimeSinceStartup < until; } }
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly System.Func<bool> predicate;
		public WaitUntil(System.Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return !predicate(); } }
	}

	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly System.Func<bool> predicate;
		public WaitWhile(System.Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return predicate(); } }
	}
}
