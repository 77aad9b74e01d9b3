using System.Collections.Generic;

namespace Velletec
{
	/// <summary>
	/// 这个类的工作是对调用广告和平台监听进行托管, 意图是造成唯一的调用入口, 并且让流程更加明显. 
	/// 不论是用MaxSdK还是IronSource还是别的什么SDK, 调用流程都统一.
	/// </summary>
	public class Lei31AdManager : MonoSingleton<Lei31AdManager>
	{
		/// <summary>
		/// Assigned in Awake; AppAdModel reads it through Instance.
		/// </summary>
		public AdRemoveControl RemoveControl;
		
		
		private List<AbstructAdControl> _abstructAdControls;
		private AdSelecter _selecter;
		
		public void ShowBanner ()
		{
			_selecter?.SelectControl (AdUnitType.Banner).ShowBanner ();
		}

		public void ShowInterstitial ()
		{
			_selecter?.SelectControl (AdUnitType.Interstitial).ShowInterstitial ();
		}

		public void ShowSaveRewardVideo ()
		{
			_selecter?.SelectControl (AdUnitType.RewardVideo).ShowSaveRewardVideo ();
		}

		/// <summary>
		/// Shares the RewardVideo rotation with ShowSaveRewardVideo, so either call uses up the
		/// same ShowTime.
		/// </summary>
		public void ShowGetCoinRewardVideo ()
		{
			_selecter?.SelectControl (AdUnitType.RewardVideo).ShowGetCoinRewardVideo ();
		}

		/// <summary>
		/// Asks every provider, not just the last selected one.
		/// </summary>
		public void DestroyBanner ()
		{
			for (int i = 0; i < _abstructAdControls.Count; i++) {
				_abstructAdControls [i].RemoveBanner ();
			}
		}
		
		
		void Awake ()
		{
			// Must exist before InitControl, which reads IsAdRemoved.
			RemoveControl = new AdRemoveControl ();
			InitControl ();
		}

		private void InitControl ()
		{
			_abstructAdControls = new List<AbstructAdControl> ();

			if (!RemoveControl.IsAdRemoved) {
				for (int i = 0; i < AdConfig.Instance.ConfigAll.Count; i++) {
					var config = AdConfig.Instance.ConfigAll [i];
					if (config.IsOpen) {
						_abstructAdControls.Add (AdControlDelegateFactory.Create (config));
					}
				}
			}

			// Providers are initialised before the selecter's first MoveNextUnit touches them. With
			// none (ads removed or no provider open) there is no selecter, and every show does nothing.
			for (int i = 0; i < _abstructAdControls.Count; i++) {
				_abstructAdControls [i].AwakeInit ();
			}
							
			if (_abstructAdControls.Count > 0) {
				_selecter = new AdSelecter (_abstructAdControls);
			}
		}
	}
}
