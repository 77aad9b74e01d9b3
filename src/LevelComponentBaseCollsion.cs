/*
 * Forwards a rabbit's step on this collider to the assigned _target piece.
 */
using UnityEngine;

public class LevelComponentBaseCollsion : MonoBehaviour, IFloorCollider
{
    [SerializeField] private LevelComponentBase _target;

    public void RabbitStepEnter(Rabbit rabbit)
    {
        _target.RabbitStepEnter(rabbit);
    }
}
