/// <summary>
/// Declares one callback, RabbitStepEnter, which is handed a Rabbit instance.
/// </summary>
public interface IFloorCollider
{
    void RabbitStepEnter(Rabbit rabbit);
}
