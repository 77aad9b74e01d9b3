// Stand-in for UnityEngine's Grid: rectangular cells of size 1 in the grid's local x and y.
using System;

namespace UnityEngine
{
	public class Grid : Component
	{
		public Vector3Int WorldToCell(Vector3 worldPosition)
		{
			Vector3 local = transform.InverseTransformPoint(worldPosition);
			return new Vector3Int((int)MathF.Floor(local.x), (int)MathF.Floor(local.y));
		}

		public Vector3 CellToWorld(Vector3Int cellPosition)
		{
			return transform.TransformPoint(new Vector3(cellPosition.x, cellPosition.y, 0f));
		}
	}
}
