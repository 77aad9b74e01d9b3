/// <summary>
/// Writes a prefixed message to the Unity console only when the LogSwitcher singleton's Open flag
/// is set.
/// </summary>
public static class LDebug
{
	public static void Log(string debug)
	{
		if (LogSwitcher.Instance.Open)
		{
			UnityEngine.Debug.Log((object)("<color=00FF61FF>DevUser: </color>" + debug));
		}
	}
}
