// Stand-in for UnityEngine's BoxCollider2D.
namespace UnityEngine
{
	public class BoxCollider2D : Collider2D
	{
		[SerializeField] private Vector2 _size = new Vector2(1f, 1f);

		public Vector2 size
		{
			get { return _size; }
			set { _size = value; }
		}

		internal override void GetBounds(out Vector3 min, out Vector3 max)
		{
			Physics2D.BoxBounds(transform.position, transform.eulerAngles.z, transform.lossyScale, offset, _size, out min, out max);
		}
	}
}
