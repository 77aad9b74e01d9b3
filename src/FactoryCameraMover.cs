/*
 * Scrolls the editor camera vertically by pointer drag. A tap starts a drag only when the
 * select-component panel is closed and a short forward ray from the tap hits nothing on layer 14.
 * While the button is held and the pointer is more than _movePrecision above or below the tap
 * point, the camera moves at _yMoveSpeed per second, clamped to _cameraYRange. Release ends the
 * drag.
 */
using Garlalor;
using Velletec;
using Velletec.TopFinding;
using UnityEngine;

public class FactoryCameraMover : ElementBehavior<LevelFactory>
{
    private bool _isTouching = false;

    [SerializeField]
    private EditorInput _input;

    [SerializeField] 
    private float _castLength = 1.0f;

    [SerializeField] 
    private float _zOffset = -0.5f;

    [SerializeField] 
    private float _yMoveSpeed = 2.0f;

    [SerializeField] 
    private Vector2 _cameraYRange = new Vector2(7.89f, 100f);

    [SerializeField] 
    private float _movePrecision = 0.2f;

    private Vector3 _tapScreenPosition;

    private void OnEnable()
    {
        _input.OnHold += OnHold;
        _input.OnTap += OnTap;
        _input.OnUp += OnUp;
    }

    private void OnDisable()
    {
        _input.OnHold -= OnHold;
        _input.OnTap -= OnTap;
        _input.OnUp -= OnUp;
    }

    private void OnUp()
    {
        _isTouching = false;
    }

    private void OnHold(Vector3 position)
    {
        if (_isTouching && Mathf.Abs(position.y - _tapScreenPosition.y) > _movePrecision)
        {
            // Pointer below the tap point moves the camera up, and above moves it down. Only the
            // sign is used, so the speed does not depend on how far the pointer has moved.
            var direction = position.y - _tapScreenPosition.y < 0 ? Vector3.up : Vector3.down;
            
            var targetPosition = Context.Camera.Transform.position + direction * _yMoveSpeed * Time.deltaTime;
            targetPosition.y = Mathf.Clamp(targetPosition.y, _cameraYRange.x, _cameraYRange.y);

            Context.Camera.Transform.position = targetPosition;
        }
    }

    private void OnTap(Vector3 position)
    {
        // 是否打开了ComponentPanel
        if (Context.Model.IsOpenSelectComponentPanel)
        {
            return;
        }
        
        // With the defaults, the ray starts 0.5 behind the tap point and runs 1.0 forward, so it
        // covers z from -0.5 to +0.5 around the tap.
        Vector3 targetPosition = position + Vector3.forward * _zOffset;
        if (Physics.Raycast(targetPosition, Vector3.forward, out var hit, _castLength,
            Layers.onlyIncluding(14)) == false)
        {
            _tapScreenPosition = position;
            _isTouching = true;
        }
    }
}
