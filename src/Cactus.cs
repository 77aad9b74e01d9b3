/*
 * Kills a touching rabbit unless its model marks it invincible.
 */
using UnityEngine;

public class Cactus : LevelComponentBase
{
    protected override void OnTriggerRabbit(Rabbit rabbit)
    {
        if (!rabbit.Model.IsInvincible)
        {
            rabbit.TriggerDead();
        }
    }
}
