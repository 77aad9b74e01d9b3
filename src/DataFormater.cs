using System;

public static class DataFormater
{
    /// <summary>
    /// Seconds since 1970-01-01 UTC.
    /// </summary>
    public static int ConvertDateTimeToTimeStamp(DateTime time)
    {
        return (int)new DateTimeOffset(time).ToUnixTimeSeconds();
    }
}
