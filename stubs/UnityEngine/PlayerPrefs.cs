// Stand-in for UnityEngine's PlayerPrefs, kept in PlayerPrefs.json under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static string _path;
		private static Store _store;

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Data.Ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Remove(key);
			_store.Ints[key] = value;
			// Every SetInt, SetFloat and DeleteKey writes the whole file at once, where Unity
			// keeps changes in memory until Save or quit.
			Save();
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return Data.Floats.TryGetValue(key, out float value) ? value : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			Remove(key);
			_store.Floats[key] = value;
			Save();
		}

		public static void DeleteKey(string key)
		{
			Remove(key);
			Save();
		}

		public static void DeleteAll()
		{
			_ = Data;
			_store = new Store();
			Save();
		}

		public static void Save()
		{
			_ = Data;
			File.WriteAllText(_path, JsonSerializer.Serialize(_store));
		}

		/// <summary>
		/// The stored values, read again from the file whenever persistentDataPath has changed.
		/// </summary>
		private static Store Data
		{
			get
			{
				string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
				if (path != _path)
				{
					_path = path;
					_store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
				}
				return _store;
			}
		}

		private static void Remove(string key)
		{
			Data.Ints.Remove(key);
			_store.Floats.Remove(key);
		}

		private sealed class Store
		{
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();

			public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
		}
	}
}
