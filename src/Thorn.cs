/*
 * Kills the rabbit on collision unless it is invincible.
 */
using UnityEngine;

public class Thorn : LevelComponentBase
{
    public override void RabbitCollisionEnter(Rabbit rabbit)
    {
        if (rabbit.Model.IsInvincible == false)
        {
            rabbit.TriggerDead();
        }
    }
}
