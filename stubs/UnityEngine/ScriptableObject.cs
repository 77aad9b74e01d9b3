// Stand-in for UnityEngine's ScriptableObject.
using System;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			return (T)Create(typeof(T), null);
		}

		/// <summary>
		/// Makes the instance, fills it from JSON when given, then sends Awake and OnEnable.
		/// </summary>
		internal static ScriptableObject Create(Type type, string json)
		{
			var instance = (ScriptableObject)Activator.CreateInstance(type, true);
			if (json != null)
			{
				JsonUtility.FromJsonOverwrite(json, instance);
			}
			Player.Send(instance, "Awake", null);
			Player.Send(instance, "OnEnable", null);
			return instance;
		}
	}
}
