/*
 * Initialises AppLogger with the app key and channel on Awake and turns its debug log off.
 */
using UnityEngine;
using Obberel;

public class AppLoggerManager : MonoSingleton<AppLoggerManager>
{
	void Awake ()
	{
		AppLogger.init(AppLoggerConst.AppKEY, AppLoggerConst.Chinnal);
		AppLogger.setDebugLog(DEBUG_LOG_MODE.OFF, DEBUG_LOG_LEVEL.VERBOSE);
	}
}
