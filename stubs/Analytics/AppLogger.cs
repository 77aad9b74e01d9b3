// Stand-in for the analytics SDK's AppLogger: events go to the log only while its debug log is on.
using UnityEngine;

namespace Obberel
{
	public static class AppLogger
	{
		private static bool _writeToLog;

		public static void init(string appKey, string channel)
		{
			Write("init", appKey, channel);
		}

		public static void setDebugLog(DEBUG_LOG_MODE mode, DEBUG_LOG_LEVEL level)
		{
			_writeToLog = mode != DEBUG_LOG_MODE.OFF;
		}

		public static void onCollect(string item, int count, string stage)
		{
			Write("onCollect", item, count, stage);
		}

		public static void onSubStart(string stage)
		{
			Write("onSubStart", stage);
		}

		public static void onSubEnd(string stage)
		{
			Write("onSubEnd", stage);
		}

		public static void onUse(string item, int count, string stage)
		{
			Write("onUse", item, count, stage);
		}

		public static void onPassFail(bool passed)
		{
			Write("onPassFail", passed);
		}

		public static void onReward(string item, int count, string stage)
		{
			Write("onReward", item, count, stage);
		}

		public static void onBalance(string currency, string reason, int amount, string stage)
		{
			Write("onBalance", currency, reason, amount, stage);
		}

		public static void onExchange(string item, int count, string stage)
		{
			Write("onExchange", item, count, stage);
		}

		private static void Write(string eventName, params object[] args)
		{
			if (_writeToLog)
			{
				Debug.Log("AppLogger." + eventName + "(" + string.Join(", ", args) + ")");
			}
		}
	}
}
