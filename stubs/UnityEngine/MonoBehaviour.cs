// Stand-in for UnityEngine's MonoBehaviour, Coroutine and the yield instructions.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Coroutine.Start(this, routine, null);
		}

		/// <summary>
		/// Starts the IEnumerator method of that name; StopCoroutine(name) stops it.
		/// </summary>
		public Coroutine StartCoroutine(string methodName)
		{
			return Coroutine.Start(this, (IEnumerator)Player.Invoke(this, methodName, null), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Player._coroutines.ForEach(coroutine => coroutine._done |= ReferenceEquals(coroutine._owner, this) && coroutine._name == methodName);
		}

		public void StopAllCoroutines()
		{
			Player._coroutines.ForEach(coroutine => coroutine._done |= ReferenceEquals(coroutine._owner, this));
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float _seconds;

		public WaitForSeconds(float seconds)
		{
			_seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	/// <summary>
	/// A running coroutine: a stack of IEnumerators (a yielded IEnumerator runs nested) and what it waits for.
	/// </summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour _owner;
		internal string _name;
		internal readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
		internal double _resumeAt;
		internal bool _endOfFrame;
		internal Coroutine _waitFor;
		internal int _frame; // the frame it last ran in (a start between frames counts as the previous one)
		internal bool _done;

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (!owner._gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var coroutine = new Coroutine { _owner = owner, _name = name };
			coroutine._stack.Push(routine);
			Player._coroutines.Add(coroutine);
			coroutine.Advance();
			return coroutine;
		}

		internal bool Ready
		{
			get { return !_endOfFrame && _frame != Time.frameCount && Time._time >= _resumeAt && (_waitFor is null || _waitFor._done); }
		}

		/// <summary>
		/// Runs the coroutine to its next yield and notes what that yield waits for.
		/// </summary>
		internal void Advance()
		{
			_frame = Player._stepping ? Time.frameCount : Time.frameCount - 1;
			_endOfFrame = false;
			_waitFor = null;
			while (!_done)
			{
				if (_owner._destroyed || !_owner._gameObject.activeInHierarchy || _stack.Count == 0)
				{
					_done = true;
					return;
				}
				IEnumerator top = _stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (System.Exception exception)
				{
					Debug.LogException(exception);
					_done = true;
					return;
				}
				if (!moved)
				{
					_stack.Pop();
					continue;
				}
				switch (top.Current)
				{
					case WaitForSeconds wait:
						_resumeAt = Time._time + wait._seconds;
						return;
					case WaitForEndOfFrame:
						_endOfFrame = true;
						return;
					case Coroutine other:
						_waitFor = other;
						return;
					case IEnumerator nested:
						_stack.Push(nested);
						continue;
					default:
						return;
				}
			}
		}
	}
}
