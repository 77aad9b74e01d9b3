using System;
using UnityEngine;

/// <summary>
/// Fires OnDClick when two clicks come within Interval seconds of each other.
/// </summary>
public class DoubleClickHelper
{
    private const float Interval = 0.3f;

    private float _lastClickTime = float.NegativeInfinity;

    public Action OnDClick;

    public void Click()
    {
        if (Time.time - _lastClickTime <= Interval)
        {
            // A third click starts a new pair instead of firing again.
            _lastClickTime = float.NegativeInfinity;
            if (OnDClick != null)
            {
                OnDClick();
            }
        }
        else
        {
            _lastClickTime = Time.time;
        }
    }
}
