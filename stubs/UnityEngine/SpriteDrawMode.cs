// Stand-in for UnityEngine's SpriteDrawMode.
namespace UnityEngine
{
	public enum SpriteDrawMode
	{
		Simple,
		Sliced
	}
}
