/*
 * Puts a rabbit that is not invincible into its falling-from-height state on contact.
 */
using UnityEngine;

public class DeadTrigger : RabbitTriggerable
{

    protected override void OnTriggerRabbit(Rabbit rabbit)
    {
        if (!rabbit.Model.IsInvincible)
        {
            rabbit.SetFallingHigh();
        }
    }
}
