/// <summary>
/// Two states: Disable has value 0 and Enable has value 1.
/// </summary>
public enum HomeState
{
    Disable,
    Enable
}
