/*
 * Exercises the shop: buying a mooncake with coins, the purchase panel's buttons while billing
 * answers unpaid and then paid, and the rabbit carousel. Tests act through Do on button paths.
 * They read results from the app model, saved player data, shown texts and the log.
 */
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Velletec;
using Xunit;

public class ShopTests : GameTest
{
    [Fact]
    public void MooncakePriceFollowsThePurchaseCountAndNeedsEnoughCoins()
    {
        Launch();
        var model = App.Instance.Model;
        model.GoldCoinCount = 250;
        int mooncakes = model.MooncakeCount;

        // With 250 coins the first mooncake costs 100, leaving 150 in both the model and storage.
        // The price then rises to 200, so the second purchase is refused and nothing changes.
        model.PurchaseSaveHeart();
        Assert.Equal(150, model.GoldCoinCount);
        Assert.Equal(mooncakes + 1, model.MooncakeCount);
        Assert.Equal(150, PlayerDataStorage.GetGoldCoin());
        Assert.Equal(mooncakes + 1, PlayerDataStorage.GetMooncakeCount());

        model.PurchaseSaveHeart();
        Assert.Equal(150, model.GoldCoinCount);
        Assert.Equal(mooncakes + 1, model.MooncakeCount);
        Assert.Equal(200, CoinPurchaseConfig.Instance.GetMooncakePurchaseCoin());
    }

    [Fact]
    public void ShopButtonsBuyWithCoinsAndBillingAnswersUnpaid()
    {
        Launch();
        // The player starts with 0 coins, so the mooncake button only raises the float message.
        Do("click Home/HomeScreen/BtnShop", "click Home/PurchasePanel/BtnPurchaseMooncake");
        Assert.Equal("金币不足", TextOf(SceneKit.FloatTextPath));

        // While billing answers unpaid, remove-ad, coin exchange and restore leave the ad state
        // and coins unchanged.
        Do("click Home/PurchasePanel/BtnRemoveAd", "click Home/PurchasePanel/BtnExchangeCoin", "click Home/PurchasePanel/BtnRestore");
        Assert.False(Lei31AdManager.Instance.RemoveControl.IsAdRemoved);
        Assert.Equal(0, App.Instance.Model.GoldCoinCount);

        // Once paid, remove-ad disables its own button and the exchange brings coins to 999. A
        // mooncake at 100 then leaves 899.
        UnityPurchasing.AnswerPaid = true;
        Do("click Home/PurchasePanel/BtnRemoveAd", "click Home/PurchasePanel/BtnExchangeCoin");
        Assert.False(Object("Home/PurchasePanel/BtnRemoveAd").GetComponent<Button>().interactable);
        Assert.Equal("999", TextOf("Home/PurchasePanel/OwnCoinNumber"));

        Do("click Home/PurchasePanel/BtnPurchaseMooncake");
        Assert.Equal("899", TextOf("Home/PurchasePanel/OwnCoinNumber"));

        // The video button reaches the Nullable ad control, which is seen only through its log
        // line.
        Do("click Home/PurchasePanel/BtnWatchVideo");
        Assert.Contains("Show ShowGetCoinRewardVideo Nullable", Log.ToString());
    }

    [Fact]
    public void RabbitCarouselWrapsBuysWithCoinsAndEquips()
    {
        Launch();
        // Left from the starting rabbit wraps to Rainbow Rabbit. Two steps right cross back over
        // the wrap to Gray Rabbit, which the purchase below shows is rabbit 2.
        Do("click Home/HomeScreen/BtnShop", "click Home/PurchasePanel/RabbitPurchasePanel/BtnLeft");
        Assert.Equal("Rainbow Rabbit", TextOf("Home/PurchasePanel/RabbitPurchasePanel/Rabbit2/Name"));
        Do("click Home/PurchasePanel/RabbitPurchasePanel/BtnRight", "click Home/PurchasePanel/RabbitPurchasePanel/BtnRight");
        Assert.Equal("Gray Rabbit", TextOf("Home/PurchasePanel/RabbitPurchasePanel/Rabbit2/Name"));

        Do("click Home/PurchasePanel/RabbitPurchasePanel/BtnPurchase");
        Assert.Equal("您的金币不足.", TextOf(SceneKit.FloatTextPath));

        App.Instance.Model.GoldCoinCount = 600;
        // Rabbit 2 costs 500 of the 600 coins. Buying it saves it as owned and equips it at once.
        Do("click Home/PurchasePanel/RabbitPurchasePanel/BtnPurchase");
        Assert.Equal(100, App.Instance.Model.GoldCoinCount);
        Assert.True(PlayerDataStorage.GetRabbitOwn(2));
        Assert.Equal(2, App.Instance.Model.CurrentRabbit.RabbitID);

        // Moving left onto rabbit 1 equips it without a purchase.
        Do("click Home/PurchasePanel/RabbitPurchasePanel/BtnLeft");
        Assert.Equal(1, App.Instance.Model.CurrentRabbit.RabbitID);
    }
}
