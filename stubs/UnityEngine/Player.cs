// Stand-in for the Unity player's loop, scene loading and object lifetimes; the host drives it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		internal static readonly List<GameObject> _objects = new List<GameObject>();
		internal static readonly List<Coroutine> _coroutines = new List<Coroutine>();
		internal static int _hold;
		internal static bool _buildingAsset;
		internal static string _sceneName = "";
		internal static bool _stepping;
		private static readonly List<Object> _toDestroy = new List<Object>();
		private static readonly Dictionary<string, Action> _scenes = new Dictionary<string, Action>();
		private static readonly Dictionary<string, GameObject> _prefabs = new Dictionary<string, GameObject>();
		private static readonly Dictionary<(Type, string), (MethodInfo, bool)> _methods = new Dictionary<(Type, string), (MethodInfo, bool)>();
		private static string _pendingScene;
		private static double _fixedTimeLeft;

		public static void RegisterScene(string name, Action build)
		{
			_scenes[name] = build;
		}

		/// <summary>
		/// Builds a prefab asset: objects made while build runs get no messages, are never found by
		/// Find*, survive scene loads and are only cloned by Instantiate.
		/// </summary>
		public static GameObject Prefab(string name, Action<GameObject> build)
		{
			bool outer = _buildingAsset;
			_buildingAsset = true;
			var root = new GameObject(name);
			build(root);
			_buildingAsset = outer;
			return root;
		}

		/// <summary>
		/// Resources.Load of that path (GameObject or one of its components) returns the prefab.
		/// </summary>
		public static void RegisterPrefab(string resourcePath, GameObject prefab)
		{
			_prefabs[resourcePath] = prefab;
		}

		/// <summary>
		/// Destroys every object with no messages and sets time back to 0; keeps scenes and prefabs.
		/// </summary>
		public static void Reset()
		{
			DestroyAll(false);
			_coroutines.Clear();
			_toDestroy.Clear();
			_pendingScene = null;
			_sceneName = "";
			_hold = 0;
			_stepping = false;
			_fixedTimeLeft = 0;
			Time._time = 0;
			Time.deltaTime = 0f;
			Time.frameCount = 0;
		}

		public static void Run(float seconds)
		{
			double end = Time._time + seconds - 1e-6;
			while (Time._time < end)
			{
				// Each frame here is a fixed 1/60 s, unlike Unity, where deltaTime follows the
				// real frame time; the 1e-6 margin keeps rounding from adding one more step when
				// the time lands just short of the end.
				Step(1f / 60f);
			}
		}

		public static void Step(float dt)
		{
			Time.deltaTime = dt;
			Time._time += dt;
			_stepping = true;
			RunStarts();
			// Unlike Unity, which caps a frame's catch-up at Time.maximumDeltaTime, there is no
			// cap here, so a large dt runs every fixed step it covers: with dt 0.1 and
			// fixedDeltaTime 0.02, five FixedUpdate and Simulate passes run in one frame.
			for (_fixedTimeLeft += dt; _fixedTimeLeft >= Time.fixedDeltaTime - 1e-6; _fixedTimeLeft -= Time.fixedDeltaTime)
			{
				Time.deltaTime = Time.fixedDeltaTime;
				SendToLive("FixedUpdate");
				Physics2D.Simulate();
			}
			Time.deltaTime = dt;
			Input.ProcessMouse();
			RunStarts();
			SendToLive("Update");
			RunCoroutines(false);
			DG.Tweening.DOTween.Tick(dt);
			SendToLive("LateUpdate");
			GUILayout.BeginGUI();
			SendToLive("OnGUI");
			RunCoroutines(true);
			DestroyPending();
			if (_pendingScene != null)
			{
				LoadPendingScene();
			}
			Input.EndFrame();
			_stepping = false;
			Time.frameCount++;
		}

		internal static void LoadScene(string name)
		{
			if (_scenes.ContainsKey(name))
			{
				_pendingScene = name;
			}
			else
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been registered.");
			}
		}

		internal static GameObject FindPrefab(string resourcePath)
		{
			return _prefabs.TryGetValue(resourcePath, out GameObject prefab) ? prefab : null;
		}

		internal static void Quit()
		{
			foreach (Component component in Snapshot())
			{
				if (component._live && !component._destroyed)
				{
					Send(component, "OnApplicationQuit", null);
				}
			}
		}

		internal static void Destroy(Object obj)
		{
			_toDestroy.Add(obj);
		}

		/// <summary>
		/// Brings one component's Awake/OnEnable/OnDisable in line with its object's state.
		/// </summary>
		internal static void Sync(Component component)
		{
			GameObject gameObject = component._gameObject;
			if (_hold > 0 || gameObject._asset || component._destroyed)
			{
				return;
			}
			if (!component._awoken && gameObject.activeInHierarchy)
			{
				component._awoken = true;
				Send(component, "Awake", null);
			}
			bool live = gameObject.activeInHierarchy && (!(component is Behaviour behaviour) || behaviour._enabled);
			if (live != component._live)
			{
				component._live = live;
				Send(component, live ? "OnEnable" : "OnDisable", null);
			}
		}

		/// <summary>
		/// Syncs every component of the tree after an activation change; an inactive object's coroutines stop.
		/// </summary>
		internal static void Refresh(GameObject gameObject)
		{
			if (_hold > 0 || gameObject._asset || gameObject._destroyed)
			{
				return;
			}
			foreach (Component component in gameObject._components.ToArray())
			{
				Sync(component);
				if (component is MonoBehaviour behaviour && !gameObject.activeInHierarchy)
				{
					behaviour.StopAllCoroutines();
				}
			}
			foreach (Transform child in gameObject.transform._children.ToArray())
			{
				Refresh(child._gameObject);
			}
		}

		/// <summary>
		/// Calls a message found by name on the most derived type declaring it; exceptions are logged.
		/// </summary>
		internal static void Send(Object target, string message, object arg)
		{
			try
			{
				Invoke(target, message, arg);
			}
			catch (Exception exception)
			{
				Debug.LogException(exception);
			}
		}

		internal static object Invoke(Object target, string method, object arg)
		{
			Type type = target.GetType();
			if (!_methods.TryGetValue((type, method), out (MethodInfo, bool) cached))
			{
				MethodInfo match = null;
				for (Type declaring = type; match == null && declaring != null; declaring = declaring.BaseType)
				{
					foreach (MethodInfo candidate in declaring.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (candidate.Name == method && candidate.GetParameters().Length <= 1 && !candidate.IsGenericMethodDefinition)
						{
							match = candidate;
							break;
						}
					}
				}
				cached = (match, match != null && match.GetParameters().Length == 1);
				_methods[(type, method)] = cached;
			}
			(MethodInfo found, bool takesArg) = cached;
			if (found == null)
			{
				return null;
			}
			return found.Invoke(target, BindingFlags.DoNotWrapExceptions, null, takesArg ? new[] { arg } : null, null);
		}

		/// <summary>
		/// Copies a GameObject tree with its components and serialized fields; references inside the
		/// tree point at the copies (a Transform's pose is copied by CloneTree: it has no serialized fields, a
		/// RectTransform has its own). Returns the map from originals to copies.
		/// </summary>
		internal static Dictionary<Object, Object> Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			_hold++;
			GameObject root = CloneTree(original, null, map);
			root.name = original.name + "(Clone)";
			root.transform._localPosition = original.transform.position;
			root.transform._localEulerAngles = original.transform.eulerAngles;
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component)
				{
					SerializedFields.CopyInto(pair.Key, pair.Value, map);
				}
			}
			_hold--;
			Refresh(root);
			return map;
		}

		private static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(original.name) { layer = original.layer, tag = original.tag, _activeSelf = original._activeSelf };
			map[original] = copy;
			if (original.transform is RectTransform)
			{
				copy.AddComponent<RectTransform>();
			}
			Transform transform = copy.transform;
			transform._localPosition = original.transform._localPosition;
			transform._localEulerAngles = original.transform._localEulerAngles;
			transform._localScale = original.transform._localScale;
			transform._parent = parent;
			parent?._children.Add(transform);
			map[original.transform] = transform;
			foreach (Component component in original._components)
			{
				if (!(component is Transform))
				{
					Component added = copy.AddComponent(component.GetType());
					map[component] = added;
					if (component is Behaviour behaviour)
					{
						((Behaviour)added)._enabled = behaviour._enabled;
					}
				}
			}
			foreach (Transform child in original.transform._children)
			{
				CloneTree(child._gameObject, transform, map);
			}
			return copy;
		}

		private static void RunStarts()
		{
			foreach (Component component in Snapshot())
			{
				if (component._live && !component._started && !component._destroyed)
				{
					component._started = true;
					// The value Invoke returns is dropped, so a Start declared as an IEnumerator
					// never runs its body here, whereas Unity would start it as a coroutine.
					Send(component, "Start", null);
				}
			}
		}

		private static void SendToLive(string message)
		{
			foreach (Component component in Snapshot())
			{
				if (component._live && component._started && !component._destroyed)
				{
					Send(component, message, null);
				}
			}
		}

		private static List<Component> Snapshot()
		{
			var components = new List<Component>();
			foreach (GameObject gameObject in _objects)
			{
				if (gameObject.activeInHierarchy)
				{
					components.AddRange(gameObject._components);
				}
			}
			return components;
		}

		private static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine coroutine in _coroutines.ToArray())
			{
				if (coroutine._owner._destroyed)
				{
					coroutine._done = true;
				}
				else if (!coroutine._done && (endOfFrame ? coroutine._endOfFrame : coroutine.Ready))
				{
					coroutine.Advance();
				}
			}
			_coroutines.RemoveAll(coroutine => coroutine._done);
		}

		private static void DestroyPending()
		{
			while (_toDestroy.Count > 0)
			{
				Object[] destroying = _toDestroy.ToArray();
				_toDestroy.Clear();
				foreach (Object obj in destroying)
				{
					if (obj is GameObject gameObject)
					{
						Kill(gameObject, true);
					}
					else if (obj is Component component && !(obj is Transform))
					{
						Kill(new[] { component }, true);
						component._gameObject._components.Remove(component);
					}
					else
					{
						// A Transform lands here and is only flagged destroyed while it stays on
						// its object, whereas Unity refuses to destroy a Transform and logs an
						// error; any other Object is flagged the same way.
						obj._destroyed = true;
					}
				}
			}
			_objects.RemoveAll(gameObject => gameObject._destroyed);
		}

		private static void LoadPendingScene()
		{
			string name = _pendingScene;
			_pendingScene = null;
			foreach (GameObject gameObject in _objects.ToArray())
			{
				if (gameObject.transform._parent is null && !gameObject._dontDestroy)
				{
					Kill(gameObject, true);
				}
			}
			_objects.RemoveAll(gameObject => gameObject._destroyed);
			_sceneName = name;
			_hold++;
			_scenes[name]();
			_hold--;
			foreach (GameObject gameObject in _objects.ToArray())
			{
				if (gameObject.transform._parent is null)
				{
					Refresh(gameObject);
				}
			}
		}

		internal static void DestroyAll(bool messages)
		{
			foreach (GameObject gameObject in _objects.ToArray())
			{
				if (gameObject.transform._parent is null)
				{
					Kill(gameObject, messages);
				}
			}
			_objects.Clear();
		}

		private static void Kill(GameObject gameObject, bool messages)
		{
			if (gameObject._destroyed)
			{
				return;
			}
			Transform parent = gameObject.transform._parent;
			parent?._children.Remove(gameObject.transform);
			Kill(gameObject.GetComponentsInChildren<Component>(true), messages);
			foreach (Transform transform in gameObject.GetComponentsInChildren<Transform>(true))
			{
				transform._gameObject._destroyed = true;
			}
		}

		/// <summary>
		/// OnDisable to the enabled ones, then OnDestroy to the awoken ones, then all are destroyed.
		/// </summary>
		private static void Kill(Component[] components, bool messages)
		{
			foreach (Component component in components)
			{
				if (messages && component._live && !component._destroyed)
				{
					component._live = false;
					Send(component, "OnDisable", null);
				}
			}
			foreach (Component component in components)
			{
				if (messages && component._awoken && !component._destroyed)
				{
					Send(component, "OnDestroy", null);
				}
			}
			foreach (Component component in components)
			{
				component._destroyed = true;
			}
		}
	}
}
