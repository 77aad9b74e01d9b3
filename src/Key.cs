/*
 * A collectible key: touching it increments the rabbit's KeyCount, which DoorOpenTrigger spends,
 * hides the key and logs the pickup with the current level.
 */
using UnityEngine;
using Obberel;

public class Key : LevelComponentBase
{
    protected override void OnTriggerRabbit(Rabbit rabbit)
    {
        rabbit.Model.KeyCount++;
        gameObject.SetActive(false);
        AppLogger.onCollect(AppLoggerConst.Key, 1, rabbit.InGame.Model.CurrentMap.CurrentLevel.ToString());
    }
}
