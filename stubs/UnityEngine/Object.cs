// Stand-in for UnityEngine's Object.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		private string _name = "";
		internal bool _destroyed;

		public string name
		{
			get { return this is Component component ? component._gameObject?.name : _name; }
			set
			{
				if (this is Component component)
				{
					component._gameObject.name = value;
				}
				else
				{
					_name = value;
				}
			}
		}

		public static bool operator ==(Object x, Object y)
		{
			if (x is null)
			{
				return y is null || y._destroyed;
			}
			if (y is null)
			{
				return x._destroyed;
			}
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public override bool Equals(object other)
		{
			return (other is null || other is Object) && this == (Object)other;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Clones the whole GameObject tree of a GameObject or component and returns the matching copy.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			// Anything that is neither a GameObject nor a Component fails the cast here and
			// throws. Unity's Instantiate also clones other Objects, such as assets.
			return (T)Player.Clone(original as GameObject ?? ((Component)(Object)original)._gameObject)[original];
		}

		public static void Destroy(Object obj)
		{
			Player.Destroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target)._gameObject)._dontDestroy = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			T[] found = FindObjectsOfType<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = new List<T>();
			// Only components are matched. So T of GameObject finds nothing here, unlike Unity,
			// where FindObjectsOfType<GameObject>() returns the active GameObjects.
			foreach (GameObject gameObject in Player._objects)
			{
				if (gameObject.activeInHierarchy && !gameObject._destroyed)
				{
					foreach (Component component in gameObject._components)
					{
						if (component is T match)
						{
							found.Add(match);
						}
					}
				}
			}
			return found.ToArray();
		}
	}
}
