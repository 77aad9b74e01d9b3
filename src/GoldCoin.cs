/*
 * A collectible that, on rabbit contact, adds _coinCount gold coins to the in-game model, hides
 * itself and logs the collection with the current level number.
 */
using UnityEngine;
using Obberel;

public class GoldCoin : RabbitTriggerable
{
    [SerializeField] private int _coinCount = 1;

    protected override void OnTriggerRabbit(Rabbit rabbit)
    {
        rabbit.InGame.Model.AddGoldCoin(_coinCount);
        this.gameObject.SetActive(false);
        PlayDeadEffect();

        AppLogger.onCollect(AppLoggerConst.Coin, _coinCount, rabbit.InGame.Model.CurrentMap.CurrentLevel.ToString());
    }

    private void PlayDeadEffect()
    {
    }
}
