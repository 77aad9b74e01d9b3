/*
 * A floor that fires the rabbit model's end-of-level event when the rabbit steps on it.
 */
using UnityEngine;

public class EndFloor : MonoBehaviour, IFloorCollider
{
    public void RabbitStepEnter(Rabbit rabbit)
    {
        rabbit.Model.OnCollideEndLevelFloor.Invoke();
    }
}
