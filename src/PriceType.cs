/// <summary>
/// Serialized as int in RabbitConfig.
/// </summary>
public enum PriceType
{
    RMB,
    Coin
}
