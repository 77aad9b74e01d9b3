// Stand-in for UnityEngine's Component and Behaviour.
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject _gameObject;
		internal bool _awoken;
		internal bool _live;
		internal bool _started;

		public GameObject gameObject
		{
			get { return _gameObject; }
		}

		public Transform transform
		{
			get { return _gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return _gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return _gameObject.GetComponents<T>();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			return _gameObject.GetComponentInChildren<T>(includeInactive);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return _gameObject.GetComponentsInChildren<T>(includeInactive);
		}
	}

	public class Behaviour : Component
	{
		internal bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled != value)
				{
					_enabled = value;
					Player.Sync(this);
				}
			}
		}
	}
}
