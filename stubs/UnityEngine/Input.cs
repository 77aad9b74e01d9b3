// Stand-in for UnityEngine's Input: mouse button 0 and position, set by the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		private static bool _held;
		private static bool _down;
		private static bool _up;
		private static GameObject _pressedObject;

		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && _down;
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && _held;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && _up;
		}

		// The host's mouse for the next frame: a change of held makes that frame's down or up.
		public static void SetMouse(Vector3 screenPos, bool held)
		{
			mousePosition = screenPos;
			_down |= held && !_held;
			_up |= !held && _held;
			_held = held;
		}

		// As Unity: OnMouseDown to the collider's object under a new press, then OnMouseDrag to it in later frames while held.
		internal static void ProcessMouse()
		{
			if (_down)
			{
				_pressedObject = ObjectUnderMouse();
				if (_pressedObject != null)
				{
					_pressedObject.SendMessageInternal("OnMouseDown", null);
				}
			}
			else if (_held && _pressedObject != null)
			{
				_pressedObject.SendMessageInternal("OnMouseDrag", null);
			}
			if (!_held)
			{
				_pressedObject = null;
			}
		}

		internal static void EndFrame()
		{
			_down = false;
			_up = false;
		}

		// The collider nearest the camera (smallest z, the camera looking along +z) under the mouse.
		private static GameObject ObjectUnderMouse()
		{
			Camera camera = Camera.main;
			if (camera == null)
			{
				return null;
			}
			Vector3 point = camera.ScreenToWorldPoint(mousePosition);
			var candidates = new List<(GameObject, Vector3, Vector3)>();
			foreach (BoxCollider collider in Object.FindObjectsOfType<BoxCollider>())
			{
				collider.GetBounds(out Vector3 min, out Vector3 max);
				candidates.Add((collider.gameObject, min, max));
			}
			foreach (Collider2D collider in Physics2D.Colliders(~0))
			{
				collider.GetBounds(out Vector3 min, out Vector3 max);
				candidates.Add((collider.gameObject, min, max));
			}
			GameObject found = null;
			float depth = float.PositiveInfinity;
			foreach ((GameObject owner, Vector3 min, Vector3 max) in candidates)
			{
				if (point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y && min.z < depth)
				{
					found = owner;
					depth = min.z;
				}
			}
			return found;
		}
	}
}
