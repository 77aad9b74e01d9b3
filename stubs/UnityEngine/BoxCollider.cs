// Stand-in for UnityEngine's BoxCollider (3D).
namespace UnityEngine
{
	public class BoxCollider : Component
	{
		[SerializeField] private Vector3 _size = new Vector3(1f, 1f, 1f);

		// Added beside a sprite, the box takes the sprite's size.
		private void Awake()
		{
			SpriteRenderer renderer = GetComponent<SpriteRenderer>();
			if (renderer != null)
			{
				_size = new Vector3(renderer.size.x, renderer.size.y, _size.z);
			}
		}

		internal void GetBounds(out Vector3 min, out Vector3 max)
		{
			Physics2D.BoxBounds(transform.position, transform.eulerAngles.z, transform.lossyScale, Vector3.zero, _size, out min, out max);
		}
	}
}
