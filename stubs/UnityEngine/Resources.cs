// Stand-in for UnityEngine's Resources, over the Resources folder beside the program.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// .bytes/.txt load as TextAsset, .json as a ScriptableObject of the asked type filled by JsonUtility,
	/// GameObjects (and their components) come from Player.RegisterPrefab.
	/// </summary>
	public static class Resources
	{
		private static readonly Dictionary<string, Object> _loaded = new Dictionary<string, Object>();

		private static string Root
		{
			get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
		}

		public static T Load<T>(string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (systemTypeInstance == typeof(GameObject) || typeof(Component).IsAssignableFrom(systemTypeInstance))
			{
				GameObject prefab = Player.FindPrefab(path);
				return systemTypeInstance == typeof(GameObject) ? prefab : prefab?.GetComponent(systemTypeInstance);
			}
			if (!_loaded.TryGetValue(path, out Object loaded))
			{
				string folder = Path.GetDirectoryName(Path.Combine(Root, path));
				string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
				if (files.Length == 0)
				{
					return null;
				}
				loaded = LoadFile(files[0], systemTypeInstance);
				loaded.name = Path.GetFileNameWithoutExtension(files[0]);
				_loaded[path] = loaded;
			}
			return systemTypeInstance.IsInstanceOfType(loaded) ? loaded : null;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			var found = new List<T>();
			string folder = Path.Combine(Root, path);
			if (Directory.Exists(folder))
			{
				string[] files = Directory.GetFiles(folder, "*", SearchOption.AllDirectories);
				Array.Sort(files, StringComparer.Ordinal);
				foreach (string file in files)
				{
					string relative = Path.GetRelativePath(Root, file);
					if (Load(Path.ChangeExtension(relative, null).Replace('\\', '/'), typeof(T)) is T asset)
					{
						found.Add(asset);
					}
				}
			}
			return found.ToArray();
		}

		private static Object LoadFile(string file, Type type)
		{
			if (Path.GetExtension(file) == ".json" && typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract)
			{
				return ScriptableObject.Create(type, File.ReadAllText(file));
			}
			// Any other file, whatever its extension, becomes a TextAsset of its raw bytes, so
			// asking for a type that a TextAsset is not gives null instead of the asset Unity
			// would import.
			return new TextAsset(File.ReadAllBytes(file));
		}
	}
}
