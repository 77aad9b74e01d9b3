/// <summary>
/// Four states valued 0 to 3: Standby, Playing, Dead and Stop.
/// </summary>
public enum RabbitState
{
    Standby,
    Playing,
    Dead,
    Stop
}
