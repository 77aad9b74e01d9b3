// Stand-in for UnityEngine's AudioClip.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
