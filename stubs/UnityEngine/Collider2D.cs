// Stand-in for UnityEngine's Collider2D.
namespace UnityEngine
{
	public abstract class Collider2D : Behaviour
	{
		[SerializeField] private bool _isTrigger;
		[SerializeField] private Vector2 _offset;

		public bool isTrigger
		{
			get { return _isTrigger; }
			set { _isTrigger = value; }
		}

		public Vector2 offset
		{
			get { return _offset; }
			set { _offset = value; }
		}

		// The nearest Rigidbody2D on this object or a parent, as Unity attaches colliders to bodies.
		internal Rigidbody2D AttachedBody
		{
			get
			{
				for (Transform current = transform; current != null; current = current.parent)
				{
					Rigidbody2D body = current.GetComponent<Rigidbody2D>();
					if (body != null)
					{
						return body;
					}
				}
				return null;
			}
		}

		// Enabled and not on a body that is switched out of the simulation (for colliders of active objects).
		internal bool InSimulation
		{
			get
			{
				if (!enabled)
				{
					return false;
				}
				Rigidbody2D body = AttachedBody;
				return body == null || body.simulated;
			}
		}

		internal abstract void GetBounds(out Vector3 min, out Vector3 max);
	}
}
