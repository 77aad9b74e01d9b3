// Stand-in for UnityEngine's Vector3Int.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Holds only x and y; Unity's Vector3Int also has z.
	/// </summary>
	[Serializable]
	public struct Vector3Int
	{
		public int x;
		public int y;

		public Vector3Int(int x, int y)
		{
			this.x = x;
			this.y = y;
		}
	}
}
