// Stand-in for UnityEngine's RaycastHit (3D); no member of it is read.
namespace UnityEngine
{
	public struct RaycastHit
	{
	}
}
