// Stand-in for UnityEngine's JsonUtility (reading only).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.Json;
using UnityEngine.Serialization;

namespace UnityEngine
{
	/// <summary>
	/// Fills serialized fields (found by name or FormerlySerializedAs) from JSON: enums as ints, lists and
	/// arrays, nested objects; a Unity object field {"name":"X"} becomes a blank object of its type named X.
	/// </summary>
	public static class JsonUtility
	{
		public static void FromJsonOverwrite(string json, object objectToOverwrite)
		{
			using (JsonDocument document = JsonDocument.Parse(json))
			{
				Fill(objectToOverwrite, document.RootElement);
			}
		}

		private static void Fill(object target, JsonElement json)
		{
			foreach (FieldInfo field in SerializedFields.Of(target.GetType()))
			{
				if (json.TryGetProperty(field.Name, out JsonElement value) || TryFormerName(field, json, out value))
				{
					field.SetValue(target, Read(value, field.FieldType, field.GetValue(target)));
				}
			}
		}

		private static bool TryFormerName(FieldInfo field, JsonElement json, out JsonElement value)
		{
			foreach (FormerlySerializedAsAttribute former in field.GetCustomAttributes<FormerlySerializedAsAttribute>())
			{
				if (json.TryGetProperty(former.oldName, out value))
				{
					return true;
				}
			}
			value = default;
			return false;
		}

		private static object Read(JsonElement json, Type type, object existing)
		{
			if (json.ValueKind == JsonValueKind.Null)
			{
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			}
			if (type == typeof(string))
			{
				return json.GetString();
			}
			if (type == typeof(bool))
			{
				return json.GetBoolean();
			}
			if (type.IsEnum)
			{
				return Enum.ToObject(type, json.GetInt64());
			}
			if (type.IsPrimitive)
			{
				return Convert.ChangeType(json.GetDouble(), type, CultureInfo.InvariantCulture);
			}
			if (typeof(Object).IsAssignableFrom(type))
			{
				// Unity's JsonUtility writes such a reference as {"instanceID":…} and resolves it
				// to the existing object. This stub instead makes a new blank object that carries
				// only the name.
				var placeholder = (Object)Activator.CreateInstance(type, true);
				placeholder.name = json.GetProperty("name").GetString();
				return placeholder;
			}
			Type itemType = SerializedFields.ItemType(type);
			if (itemType != null)
			{
				var items = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
				foreach (JsonElement item in json.EnumerateArray())
				{
					items.Add(Read(item, itemType, null));
				}
				if (!type.IsArray)
				{
					return items;
				}
				Array array = Array.CreateInstance(itemType, items.Count);
				items.CopyTo(array, 0);
				return array;
			}
			object composite = existing ?? Activator.CreateInstance(type, true);
			Fill(composite, json);
			return composite;
		}
	}
}
