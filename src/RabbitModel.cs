/*
 * Holds the rabbit's gameplay state: touch input, invincibility, arrival height, and key and big
 * turnip counts. The setters for IsInvincible, ArriveYValue and KeyCount raise their events only
 * when the value actually changes. The constructor calls Reset, so a new model starts from cleared
 * values.
 */
using System;
using Garlalor;
using UnityEngine;

public class RabbitModel : ElementModel
{
    private float _arriveTheHighestY;

    private float _arriveYValue;

    private bool _isInvincible;

    private int _keyCount;

    private int _bigTurnipCount;

    /// <summary>
    /// Every event and action starts as an empty delegate, so it can be invoked without a null
    /// check. The three plain Action fields are not events, so outside code can also replace or
    /// invoke them.
    /// </summary>
    public event System.Action<bool> OnIsInvincibleChange = delegate(bool b) { };
    public System.Action<float> OnArriveYValueChange = delegate(float b) { };
    public System.Action OnCollideEndLevelFloor = delegate() { };
    public System.Action OnJumpStart = delegate() { };
    public event System.Action<int> OnKeyCountChange = delegate(int b) { };

    public RabbitModel()
    {
        Reset();
    }

    public bool IsInputTouching { get; set; }
    public float TouchHoldTime { get; set; }

    public bool IsInvincible
    {
        get { return _isInvincible; }
        set
        {
            if (_isInvincible != value)
            {
                _isInvincible = value;
                OnIsInvincibleChange(value);
            }
        }
    }

    public float ArriveYValue
    {
        get { return _arriveYValue; }
        set
        {
            if (_arriveYValue != value)
            {
                _arriveYValue = value;
                OnArriveYValueChange(_arriveYValue);
            }
        }
    }

    public int KeyCount
    {
        get { return _keyCount; }
        set
        {
            if (_keyCount != value)
            {
                _keyCount = value;
                OnKeyCountChange(value);
            }
        }
    }

    public int BigTurnipCount
    {
        get { return _bigTurnipCount; }
        set
        {
            if (_bigTurnipCount != value)
            {
                _bigTurnipCount = value;
            }
        }
    }
    
    

    /// <summary>
    /// Resets go through the setters, so IsInvincible going from true to false or KeyCount going to
    /// 0 fires the matching event to current subscribers. ArriveYValue is not reset here.
    /// </summary>
    public override void Reset()
    {
        BigTurnipCount = 0;
        TouchHoldTime = 0;
        IsInputTouching = false;
        IsInvincible = false;
        KeyCount = 0;
        base.Reset();
    }
}
