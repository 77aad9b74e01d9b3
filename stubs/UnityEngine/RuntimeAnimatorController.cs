// Stand-in for UnityEngine's RuntimeAnimatorController.
namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
	}
}
