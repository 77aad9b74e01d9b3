using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared yield instructions, so coroutines do not allocate a new one each wait.
/// </summary>
public static class Yielders
{
    private static readonly Dictionary<float, WaitForSeconds> _waitForSeconds = new Dictionary<float, WaitForSeconds>();

    public static readonly WaitForEndOfFrame EndOfFrame = new WaitForEndOfFrame();

    public static WaitForSeconds Get(float seconds)
    {
        WaitForSeconds result;
        if (!_waitForSeconds.TryGetValue(seconds, out result))
        {
            result = new WaitForSeconds(seconds);
            _waitForSeconds.Add(seconds, result);
        }
        return result;
    }
}
