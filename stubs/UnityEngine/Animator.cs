// Stand-in for UnityEngine's Animator: nothing animates; parameters and the triggers set are kept for the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		[SerializeField] private RuntimeAnimatorController _runtimeAnimatorController;
		private readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();
		private readonly Dictionary<string, int> _integers = new Dictionary<string, int>();
		private readonly List<string> _triggers = new List<string>();

		public RuntimeAnimatorController runtimeAnimatorController
		{
			get { return _runtimeAnimatorController; }
			set { _runtimeAnimatorController = value; }
		}

		// Every trigger set, oldest first.
		public IReadOnlyList<string> Triggers
		{
			get { return _triggers; }
		}

		public void SetTrigger(string name)
		{
			// Triggers are never consumed or reset here.
			_triggers.Add(name);
		}

		public void SetBool(string name, bool value)
		{
			// Any name is kept here; Unity only warns for parameters its controller lacks.
			_bools[name] = value;
		}

		public bool GetBool(string name)
		{
			return _bools.TryGetValue(name, out bool value) && value;
		}

		public void SetInteger(string name, int value)
		{
			_integers[name] = value;
		}

		public int GetInteger(string name)
		{
			return _integers.TryGetValue(name, out int value) ? value : 0;
		}
	}
}
