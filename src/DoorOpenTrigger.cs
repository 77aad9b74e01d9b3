/*
 * Spends one of the rabbit's keys to open the linked Door; with no keys, the touch does nothing.
 */
using UnityEngine;

public class DoorOpenTrigger : RabbitTriggerable
{
    [SerializeField] private Door _door;

    protected override void OnTriggerRabbit(Rabbit rabbit)
    {
        if (rabbit.Model.KeyCount > 0)
        {
            rabbit.Model.KeyCount--;
            _door.Open();
        }
    }
}
