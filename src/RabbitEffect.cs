/*
 * Makes the rabbit's body blink while the model is invincible. Update toggles the body's
 * GameObject every frame. When invincibility ends, the change event switches the body back on so
 * it is not left hidden.
 */
using Garlalor;
using Prime31;
using UnityEngine;

public class RabbitEffect : ElementBehavior<Rabbit>, IObjectInspectable
{
    [SerializeField] private SpriteRenderer _ballBody;
    [SerializeField] private float _blinkAnimTime = 0.2f;
    private bool _isBlinking = false;

    private void OnEnable()
    {
        Context.Model.OnIsInvincibleChange += IsInvincibleChange;
    }

    private void OnDisable()
    {
        Context.Model.OnIsInvincibleChange -= IsInvincibleChange;
    }

    private void IsInvincibleChange(bool isTrue)
    {
        if (isTrue == false)
        {
            _ballBody.gameObject.SetActive(true);
        }
    }

    private void Update()
    {
        if (Context.Model.IsInvincible == true)
        {
            UpdateBlink();
        }
    }

    private void UpdateBlink()
    {
        // PingPong runs from 0 up to _blinkAnimTime and back down, and the body shows while the
        // value is below half. With the default 0.2, the body is on for 0.2 s and off for 0.2 s in
        // each 0.4 s cycle.
        bool isOn = Mathf.PingPong(Time.time, _blinkAnimTime) < _blinkAnimTime / 2;
        if (isOn)
        {
            _ballBody.gameObject.SetActive(true);
        }
        else
        {
            _ballBody.gameObject.SetActive(false);
        }
    }
}
