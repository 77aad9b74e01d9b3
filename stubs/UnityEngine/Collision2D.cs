// Stand-in for UnityEngine's Collision2D.
namespace UnityEngine
{
	public class Collision2D
	{
		internal Collision2D(Collider2D other)
		{
			Rigidbody2D body = other.AttachedBody;
			gameObject = body != null ? body.gameObject : other.gameObject;
		}

		// The other side's body object, or its collider's object when it has no body.
		public GameObject gameObject { get; }
	}
}
