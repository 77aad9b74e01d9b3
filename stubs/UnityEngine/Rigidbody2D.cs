// Stand-in for UnityEngine's Rigidbody2D (no gravity or forces: it moves only when told to).
namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		[SerializeField] private bool _simulated = true;
		private float _angularVelocity;

		public bool simulated
		{
			get { return _simulated; }
			set { _simulated = value; }
		}

		public Vector2 position
		{
			get { return transform.position; }
			set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
		}

		public float rotation
		{
			// The value wraps into 0 to 360 through eulerAngles, so setting -90 reads back 270;
			// Unity keeps the angle unwrapped.
			get { return transform.eulerAngles.z; }
			set
			{
				Vector3 angles = transform.eulerAngles;
				transform.eulerAngles = new Vector3(angles.x, angles.y, value);
			}
		}

		public float angularVelocity
		{
			get { return _angularVelocity; }
			set { _angularVelocity = value; }
		}
	}
}
