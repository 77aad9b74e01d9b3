/*
 * Shop panel on the home scene. While enabled it shows the save-heart and gold counts and the gold
 * price of a save heart. Its buttons buy a save heart with gold, start the store's remove-ad,
 * coin-exchange and restore purchases, play a reward video, or return to the home screen. It
 * subscribes to the app model's count events and the ad-removal event, so the texts and the
 * remove-ad button follow changes made elsewhere, and OnDisable removes these subscriptions again.
 * Enabling and disabling also log the start and end of the shop stage.
 */
using Obberel;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 购买面板页
/// </summary>
public class PurchasePanel : ElementUI<Home>
{
    #region Button
    [SerializeField]
    private Button _btnPurchaseMooncake = null;
    #endregion

    #region Text
    [SerializeField]
    private Text _mooncakeCount = null;

    [SerializeField]
    private Text _purchaseCoinNumber = null;

    [SerializeField]
    private Text _ownCoinNumber = null;

    #endregion

    [SerializeField]
    private Button _btnExit = null;

    [SerializeField]
    private Button _btnWatchVideo = null;

    [SerializeField]
    private Button _btnRemoveAd = null;

    [SerializeField]
    private Button _btnExchangeCoin = null;

    [SerializeField]
    private Button _btnRestore = null;

    private void OnEnable()
    {
        // Refresh runs first, so the texts start from current model values instead of waiting for
        // a change event.
        Refresh();
        _btnPurchaseMooncake.onClick.AddListener(DoPurchase);
        _btnExit.onClick.AddListener(ExitPanel);
        _btnRemoveAd.onClick.AddListener(RemoveAD);
        _btnRestore.onClick.AddListener(RestorePurchase);
        //在线变化添加绑定
        App.Instance.Model.OnOwnSaveHeartChange += OnOwnSaveHeartChange;
        App.Instance.Model.OnGoldCoinCountChange += OnGoldCoinCountChange;
        Velletec.Lei31AdManager.Instance.RemoveControl.OnAdRemoved += AdRemoveInvke;
        _btnExchangeCoin.onClick.AddListener(ExchangeCoin);
        // Remove-ad is disabled once ads are already removed. AdRemoveInvke applies the same rule
        // when the removal event fires.
        _btnRemoveAd.interactable = !Velletec.Lei31AdManager.Instance.RemoveControl.IsAdRemoved;

        AppLogger.onSubStart(AppLoggerConst.Stage.Shop);

        _btnWatchVideo.onClick.AddListener(WatchVideo);
    }

    private void OnDisable()
    {
        // RemoveAllListeners also drops any other listeners on these two buttons, not only the
        // ones added in OnEnable.
        _btnPurchaseMooncake.onClick.RemoveAllListeners();
        _btnExit.onClick.RemoveAllListeners();
        _btnRemoveAd.onClick.RemoveListener(RemoveAD);
        _btnRestore.onClick.RemoveListener(RestorePurchase);
        App.Instance.Model.OnOwnSaveHeartChange -= OnOwnSaveHeartChange;
        App.Instance.Model.OnGoldCoinCountChange -= OnGoldCoinCountChange;
        _btnExchangeCoin.onClick.RemoveListener(ExchangeCoin);
        // While the ad manager reports that it is quitting, its instance is not accessed, and the
        // handler stays subscribed.
        if (!Velletec.Lei31AdManager.IsQuiting)
        {
            Velletec.Lei31AdManager.Instance.RemoveControl.OnAdRemoved -= AdRemoveInvke;
        }

        AppLogger.onSubEnd(AppLoggerConst.Stage.Shop);

        _btnWatchVideo.onClick.RemoveListener(WatchVideo);
    }

    private void WatchVideo()
    {
        Velletec.Lei31AdManager.Instance.ShowGetCoinRewardVideo();
    }

    private void ExchangeCoin()
    {
        StoreManager.Instance.PurchaseExchangeCoin();
    }

    private void AdRemoveInvke()
    {
        _btnRemoveAd.interactable = !Velletec.Lei31AdManager.Instance.RemoveControl.IsAdRemoved;
    }

    private void RemoveAD()
    {
        StoreManager.Instance.PurchaseRemoveAD();
    }

    private void RestorePurchase()
    {
        StoreManager.Instance.Restore();
    }

    private void OnGoldCoinCountChange(int value)
    {
        _ownCoinNumber.text = value + "";
    }

    private void OnOwnSaveHeartChange(int value)
    {
        _mooncakeCount.text = value + "";
    }

    private void Refresh()
    {
        _mooncakeCount.text = App.Instance.Model.MooncakeCount + "";

        _purchaseCoinNumber.text = CoinPurchaseConfig.Instance.GetMooncakePurchaseCoin() + "";
        _ownCoinNumber.text = App.Instance.Model.GoldCoinCount + "";
    }

    private void ExitPanel()
    {
        Deactivate();
        Context.GetView<HomeScreen>().Activate();
    }

    private void DoPurchase()
    {
        // On a successful purchase Refresh rewrites all three texts directly. Without enough gold
        // a floating message shows instead.
        if (App.Instance.Model.CanPurchaseSaveHeart())
        {
            App.Instance.Model.PurchaseSaveHeart();
            Refresh();
        }
        else
        {
            FloatWindow.Instance.Show("金币不足");
        }
    }
}
