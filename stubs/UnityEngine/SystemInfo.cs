// Stand-in for UnityEngine's SystemInfo.
namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string deviceModel
		{
			get { return "iPhone"; }
		}
	}
}
