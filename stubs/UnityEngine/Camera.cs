// Stand-in for UnityEngine's Camera: orthographic, at its transform's position, looking along +z, over the whole screen.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		[SerializeField] private float _orthographicSize = 5f;

		// The first enabled camera tagged MainCamera, else the first enabled camera.
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (Camera camera in FindObjectsOfType<Camera>())
				{
					if (!camera.enabled)
					{
						continue;
					}
					if (camera.gameObject.CompareTag("MainCamera"))
					{
						return camera;
					}
					if (first == null)
					{
						first = camera;
					}
				}
				return first;
			}
		}

		public float orthographicSize
		{
			get { return _orthographicSize; }
			set { _orthographicSize = value; }
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unitsPerPixel = 2f * _orthographicSize / Screen.height;
			Vector3 origin = transform.position;
			return new Vector3(origin.x + (position.x - Screen.width / 2f) * unitsPerPixel,
				origin.y + (position.y - Screen.height / 2f) * unitsPerPixel, origin.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float unitsPerPixel = 2f * _orthographicSize / Screen.height;
			Vector3 origin = transform.position;
			return new Vector3((position.x - origin.x) / unitsPerPixel + Screen.width / 2f,
				(position.y - origin.y) / unitsPerPixel + Screen.height / 2f, position.z - origin.z);
		}
	}
}
