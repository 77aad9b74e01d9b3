// Stand-in for UnityEngine's GUILayoutOption (layout is not done, so it holds nothing).
namespace UnityEngine
{
	public sealed class GUILayoutOption
	{
		internal GUILayoutOption()
		{
		}
	}
}
