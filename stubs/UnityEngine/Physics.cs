// Stand-in for UnityEngine's Physics (3D), against BoxColliders.
using System;

namespace UnityEngine
{
	public static class Physics
	{
		// As in Unity's 3D physics, a ray starting inside a collider does not hit it.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float length = MathF.Sqrt(direction.sqrMagnitude);
			float dx = direction.x / length;
			float dy = direction.y / length;
			float dz = direction.z / length;
			foreach (BoxCollider collider in Object.FindObjectsOfType<BoxCollider>())
			{
				if ((layerMask & (1 << collider.gameObject.layer)) == 0)
				{
					continue;
				}
				collider.GetBounds(out Vector3 min, out Vector3 max);
				float enter = float.NegativeInfinity;
				float exit = float.PositiveInfinity;
				if (Physics2D.Slab(origin.x, dx, min.x, max.x, ref enter, ref exit)
					&& Physics2D.Slab(origin.y, dy, min.y, max.y, ref enter, ref exit)
					&& Physics2D.Slab(origin.z, dz, min.z, max.z, ref enter, ref exit)
					&& enter >= 0f && enter <= maxDistance)
				{
					return true;
				}
			}
			return false;
		}
	}
}
