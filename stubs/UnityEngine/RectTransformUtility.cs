// Stand-in for UnityEngine's RectTransformUtility.
namespace UnityEngine
{
	public static class RectTransformUtility
	{
		// With no camera (an overlay canvas) screen pixels are the canvas's world units.
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			Vector3 world = cam == null ? (Vector3)screenPoint
				: cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, rect.position.z - cam.transform.position.z));
			localPoint = rect.InverseTransformPoint(world);
			return true;
		}
	}
}
