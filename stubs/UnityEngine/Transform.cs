// Stand-in for UnityEngine's Transform and RectTransform (rotation about z; x and y angles are only kept).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform _parent;
		internal readonly List<Transform> _children = new List<Transform>();
		internal Vector3 _localPosition;
		internal Vector3 _localEulerAngles;
		internal Vector3 _localScale = Vector3.one;

		public Transform parent
		{
			get { return _parent; }
			set { SetParent(value); }
		}

		public int childCount
		{
			get { return _children.Count; }
		}

		public Vector3 localPosition
		{
			get { return _localPosition; }
			set { _localPosition = value; }
		}

		public Vector3 position
		{
			get { return _parent is null ? _localPosition : _parent.TransformPoint(_localPosition); }
			set { _localPosition = _parent is null ? value : _parent.InverseTransformPoint(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return _localEulerAngles; }
			set { _localEulerAngles = new Vector3(Degrees(value.x), Degrees(value.y), Degrees(value.z)); }
		}

		public Vector3 eulerAngles
		{
			// Each axis is added on its own, which matches Unity's composed rotation only when the
			// rotations are about z alone.
			get { return _parent is null ? _localEulerAngles : Sum(_parent.eulerAngles, _localEulerAngles, 1f); }
			set { localEulerAngles = _parent is null ? value : Sum(value, _parent.eulerAngles, -1f); }
		}

		public Vector3 localScale
		{
			get { return _localScale; }
			set { _localScale = value; }
		}

		public Vector3 lossyScale
		{
			get { return _parent is null ? _localScale : Scale(_parent.lossyScale, _localScale, false); }
		}

		public void SetParent(Transform parent)
		{
			SetParent(parent, true);
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 position = this.position;
			Vector3 eulerAngles = this.eulerAngles;
			Vector3 scale = lossyScale;
			_parent?._children.Remove(this);
			_parent = parent;
			parent?._children.Add(this);
			if (worldPositionStays)
			{
				this.position = position;
				this.eulerAngles = eulerAngles;
				_localScale = parent is null ? scale : Scale(scale, parent.lossyScale, true);
			}
			Player.Refresh(_gameObject);
		}

		public Transform GetChild(int index)
		{
			return _children[index];
		}

		/// <summary>
		/// A child by name, or a path of names separated by '/'.
		/// </summary>
		public Transform Find(string name)
		{
			Transform found = this;
			foreach (string part in name.Split('/'))
			{
				found = found._children.Find(child => child.name == part);
				if (found is null)
				{
					return null;
				}
			}
			return found;
		}

		public Vector3 TransformPoint(Vector3 position)
		{
			// Only the z angle rotates the point; x and y rotations are ignored here, while Unity
			// applies them.
			Vector3 local = Rotate(Scale(position, _localScale, false), _localEulerAngles.z) + _localPosition;
			return _parent is null ? local : _parent.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 position)
		{
			Vector3 local = _parent is null ? position : _parent.InverseTransformPoint(position);
			return Scale(Rotate(local - _localPosition, -_localEulerAngles.z), _localScale, true);
		}

		/// <summary>
		/// Moves this transform's place in the tree onto a RectTransform replacing it.
		/// </summary>
		internal void TakePlaceOf(Transform old)
		{
			_localPosition = old._localPosition;
			_localEulerAngles = old._localEulerAngles;
			_localScale = old._localScale;
			_parent = old._parent;
			_children.AddRange(old._children);
			_children.ForEach(child => child._parent = this);
			if (_parent is not null)
			{
				_parent._children[_parent._children.IndexOf(old)] = this;
			}
			_gameObject = old._gameObject;
			old._destroyed = true;
		}

		private static float Degrees(float angle)
		{
			angle %= 360f;
			return angle < 0f ? angle + 360f : angle;
		}

		private static Vector3 Sum(Vector3 a, Vector3 b, float sign)
		{
			return new Vector3(Degrees(a.x + sign * b.x), Degrees(a.y + sign * b.y), Degrees(a.z + sign * b.z));
		}

		private static Vector3 Scale(Vector3 a, Vector3 b, bool divide)
		{
			return divide
				? new Vector3(Divide(a.x, b.x), Divide(a.y, b.y), Divide(a.z, b.z))
				: new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}

		private static float Divide(float a, float b)
		{
			return b == 0f ? 0f : a / b;
		}

		private static Vector3 Rotate(Vector3 v, float degrees)
		{
			if (degrees == 0f)
			{
				return v;
			}
			double radians = degrees * Math.PI / 180.0;
			float cos = (float)Math.Cos(radians);
			float sin = (float)Math.Sin(radians);
			return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
		}
	}

	public class RectTransform : Transform
	{
		/// <summary>
		/// These are stored apart from localPosition, so setting anchoredPosition or the offsets
		/// moves nothing, unlike Unity.
		/// </summary>
		public Vector2 anchoredPosition { get; set; }

		public Vector2 offsetMin { get; set; }

		public Vector2 offsetMax { get; set; }
	}
}
