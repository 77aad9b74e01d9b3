/// <summary>
/// Two camera states; Standby, listed first, is the enum's default value.
/// </summary>
public enum CameraState
{
    Standby,
    Normal
}
