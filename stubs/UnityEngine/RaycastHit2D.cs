// Stand-in for UnityEngine's RaycastHit2D.
namespace UnityEngine
{
	public struct RaycastHit2D
	{
		public float distance { get; set; }

		public Vector2 point { get; internal set; }

		// null on a miss.
		public Collider2D collider { get; internal set; }
	}
}
