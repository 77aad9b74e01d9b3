/*
 * Base for ad provider controls, each holding its SdkConfigData. Every show and remove method only
 * logs the action with the config's type unless a subclass overrides it, and AwakeInit does
 * nothing by default.
 */
using UnityEngine;
namespace Velletec
{
	public abstract class AbstructAdControl
	{
		public SdkConfigData Config;

		public AbstructAdControl (SdkConfigData config)
		{
			Config = config;
		}

		public virtual void AwakeInit ()
		{
			
		}

		public virtual void RemoveBanner ()
		{
			Debug.Log ("Remove banner " + Config.Type);
		}

		public virtual void ShowBanner ()
		{
			Debug.Log ("Show banner " + Config.Type);
		}

		public virtual void ShowInterstitial ()
		{
			Debug.Log ("Show Interstitial " + Config.Type);
		}

		public virtual void ShowSaveRewardVideo ()
		{
			Debug.Log ("Show ShowSaveRewardVideo " + Config.Type);
		}

		public virtual void ShowGetCoinRewardVideo ()
		{
			Debug.Log ("Show ShowGetCoinRewardVideo " + Config.Type);
		}
	}
}
