/// <summary>
/// Five states, Loading through BallDead, valued 0 to 4 in declaration order.
/// </summary>
public enum InGameState
{
    Loading,
    Standby,
    Playing,
    End,
    BallDead
}
