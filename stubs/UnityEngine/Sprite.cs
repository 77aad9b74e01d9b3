// Stand-in for UnityEngine's Sprite.
namespace UnityEngine
{
	public class Sprite : Object
	{
	}
}
