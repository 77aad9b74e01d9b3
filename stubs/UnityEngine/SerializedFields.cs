// Stand-in for Unity's serialization rules, shared by Instantiate and JsonUtility.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Serialized fields: public or [SerializeField] (any field of a stand-in type), not readonly, of a
	/// serializable type; base classes down to the engine's own types included.
	/// </summary>
	internal static class SerializedFields
	{
		private static readonly Dictionary<Type, List<FieldInfo>> _fields = new Dictionary<Type, List<FieldInfo>>();
		private static readonly HashSet<Type> _engineTypes = new HashSet<Type>
		{
			typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(ScriptableObject)
		};

		internal static List<FieldInfo> Of(Type type)
		{
			if (!_fields.TryGetValue(type, out List<FieldInfo> fields))
			{
				fields = new List<FieldInfo>();
				for (Type declaring = type; declaring != null && !_engineTypes.Contains(declaring); declaring = declaring.BaseType)
				{
					foreach (FieldInfo field in declaring.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (!field.IsInitOnly && IsSerializable(field.FieldType)
							&& (field.IsPublic || field.IsDefined(typeof(SerializeField)) || declaring.Assembly == typeof(Object).Assembly))
						{
							fields.Add(field);
						}
					}
				}
				_fields[type] = fields;
			}
			return fields;
		}

		internal static bool IsSerializable(Type type)
		{
			if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
			{
				return true;
			}
			Type itemType = ItemType(type);
			if (itemType != null)
			{
				return (!type.IsArray || type.GetArrayRank() == 1) && IsSerializable(itemType);
			}
			return !type.IsGenericType && !type.IsAbstract && !typeof(Delegate).IsAssignableFrom(type) && type.Assembly != typeof(object).Assembly
				&& (type.IsDefined(typeof(SerializableAttribute), false) || type.IsValueType && type.Assembly == typeof(Object).Assembly);
		}

		// The item type of an array or List<>, else null.
		internal static Type ItemType(Type type)
		{
			if (type.IsArray)
			{
				return type.GetElementType();
			}
			return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
		}

		internal static void CopyInto(object from, object to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo field in Of(from.GetType()))
			{
				field.SetValue(to, Copy(field.GetValue(from), map));
			}
		}

		/// <summary>
		/// A deep copy of a serialized value; Unity objects are shared unless the map holds their copy.
		/// </summary>
		private static object Copy(object value, Dictionary<Object, Object> map)
		{
			if (value is null || value is string || value.GetType().IsPrimitive || value is Enum)
			{
				return value;
			}
			if (value is Object obj)
			{
				return map.TryGetValue(obj, out Object copy) ? copy : obj;
			}
			if (value is Array array)
			{
				Array arrayCopy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					arrayCopy.SetValue(Copy(array.GetValue(i), map), i);
				}
				return arrayCopy;
			}
			if (value is IList list)
			{
				var listCopy = (IList)Activator.CreateInstance(list.GetType());
				foreach (object item in list)
				{
					listCopy.Add(Copy(item, map));
				}
				return listCopy;
			}
			object composite = value.GetType().IsValueType ? value : Activator.CreateInstance(value.GetType(), true);
			CopyInto(value, composite, map);
			return composite;
		}
	}
}
