/*
 * Asset-backed ad settings: the list of provider configs that the ad manager builds controls from,
 * a block of unit IDs, and a debug flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Velletec
{
	/// <summary>
	/// 总配置文件管理
	/// </summary>
	public class AdConfig : ScriptableSingleton<AdConfig>
	{
		[SerializeField]
		public List<SdkConfigData> ConfigAll;

		[Header("Admob")]
		[SerializeField]
		public AdConfigData IOSData;
		[SerializeField]
		public bool IsDebug;

		/// <summary>
		/// Returns IOSData regardless of the platform.
		/// </summary>
		public AdConfigData GetConfig()
		{
			return IOSData;
		}
	}

	[Serializable]
	public class AdConfigData
	{
		public string AppID;
		public string HomeScreenBannerUnitID;
		public string LevelEndInterstitialUnitID;
		public string GetSaveHeartUnitID;
		public string GetCoinUnitID;  
	}
}
