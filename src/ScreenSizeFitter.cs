using UnityEngine;

/// <summary>
/// Device class read from the portrait screen's height to width ratio: about 4:3 for an iPad,
/// 16:9 for an iPhone 6 and 19.5:9 for an iPhone X.
/// </summary>
public static class ScreenSizeFitter
{
    public enum IOSDeviceType
    {
        IPhone6,
        IPhoneX,
        IPad
    }

    /// <summary>
    /// The notch's share of an iPhone X screen (44 of 812 points) in a 1080 wide canvas.
    /// </summary>
    public const float IPhone10DownDistance = 127f;

    public static IOSDeviceType DeviceType
    {
        get
        {
            float ratio = (float)Screen.height / Screen.width;
            if (ratio < 1.55f)
            {
                return IOSDeviceType.IPad;
            }
            return ratio < 1.97f ? IOSDeviceType.IPhone6 : IOSDeviceType.IPhoneX;
        }
    }

    public static bool IsIPad
    {
        get { return DeviceType == IOSDeviceType.IPad; }
    }

    public static bool IsIPhone10
    {
        get { return DeviceType == IOSDeviceType.IPhoneX; }
    }
}
