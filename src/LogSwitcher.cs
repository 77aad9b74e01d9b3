/// <summary>
/// Singleton asset holding the Open flag that gates LDebug output; the flag defaults to true.
/// </summary>
public class LogSwitcher : ScriptableSingleton<LogSwitcher>
{
	[UnityEngine.SerializeField]
	public bool Open = true;
}
