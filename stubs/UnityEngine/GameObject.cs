// Stand-in for UnityEngine's GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();
		internal bool _activeSelf = true;
		internal bool _asset;
		internal bool _dontDestroy;

		/// <summary>
		/// Made while Player.Prefab builds, it is an asset: never messaged nor found.
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			_asset = Player._buildingAsset;
			Attach(new Transform());
			if (!_asset)
			{
				Player._objects.Add(this);
			}
		}

		public Transform transform
		{
			get { return (Transform)_components[0]; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		/// <summary>
		/// Any int is kept here, unlike Unity, which takes only layers 0 to 31 and logs an error
		/// for any other value.
		/// </summary>
		public int layer { get; set; }

		/// <summary>
		/// Any string is taken as a tag here, unlike Unity, where setting a tag that is not defined
		/// in the tag manager throws.
		/// </summary>
		public string tag { get; set; } = "Untagged";

		public bool activeSelf
		{
			get { return _activeSelf; }
		}

		public bool activeInHierarchy
		{
			get { return _activeSelf && (transform._parent is null || transform._parent._gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (_activeSelf != value)
			{
				_activeSelf = value;
				Player.Refresh(this);
			}
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Adding a RectTransform turns the Transform into one, as in Unity.
		/// </summary>
		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(RectTransform))
			{
				if (!(transform is RectTransform))
				{
					var rectTransform = new RectTransform();
					rectTransform.TakePlaceOf(transform);
					_components[0] = rectTransform;
				}
				return transform;
			}
			var component = (Component)Activator.CreateInstance(componentType, true);
			Attach(component);
			Player.Sync(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in _components)
			{
				if (component is T match)
				{
					return match;
				}
			}
			return default;
		}

		public Component GetComponent(Type type)
		{
			return _components.Find(type.IsInstanceOfType);
		}

		public T[] GetComponents<T>()
		{
			var found = new List<T>();
			Collect(found, false, true);
			return found.ToArray();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			T[] found = GetComponentsInChildren<T>(includeInactive);
			return found.Length > 0 ? found[0] : default;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var found = new List<T>();
			Collect(found, includeInactive, false);
			return found.ToArray();
		}

		/// <summary>
		/// Calls a message by name on every component (for the physics and mouse stand-ins).
		/// </summary>
		internal void SendMessageInternal(string method, object arg)
		{
			if (_asset || _destroyed)
			{
				return;
			}
			foreach (Component component in _components.ToArray())
			{
				if (!component._destroyed)
				{
					Player.Send(component, method, arg);
				}
			}
		}

		internal void Attach(Component component)
		{
			component._gameObject = this;
			_components.Add(component);
		}

		private void Collect<T>(List<T> found, bool includeInactive, bool selfOnly)
		{
			if (!selfOnly && !includeInactive && !activeInHierarchy)
			{
				return;
			}
			foreach (Component component in _components)
			{
				if (component is T match)
				{
					found.Add(match);
				}
			}
			if (!selfOnly)
			{
				foreach (Transform child in transform._children)
				{
					child._gameObject.Collect(found, includeInactive, false);
				}
			}
		}
	}
}
