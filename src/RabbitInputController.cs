/*
 * Turns pointer input into movement values. Tap and hold events from PlayerInputModule update the
 * current pointer position. FixedUpdate turns the horizontal change since the last physics step
 * into a clamped HorizontalMoveDistance. Update records whether the mouse button is down and how
 * long it has been held while rising.
 */
using Garlalor;
using UnityEngine;
using Object = UnityEngine.Object;

public class RabbitInputController : ElementBehavior<Rabbit>
{
    [SerializeField] private float _maxStepDistance = 0.5f;

    private Vector3 _currentMousePosition;
    private Vector3 _lastFrameMousePosition;
    private float _lastFramePositionX;

    protected override void OnInit()
    {
    }

    /// <summary>
    /// Sets both stored positions to the same point, so the next physics step moves the rabbit 0.
    /// </summary>
    public void SetOriginData(Vector3 position)
    {
        OnTapPoint(position);
    }

    private void OnEnable()
    {
        PlayerInputModule.Instance.OnHold += OnHoldPoint;
        PlayerInputModule.Instance.OnTap += OnTapPoint;
    }

    private void OnDisable()
    {
        if (PlayerInputModule.Instance != null)
        {
            PlayerInputModule.Instance.OnHold -= OnHoldPoint;
            PlayerInputModule.Instance.OnTap -= OnTapPoint;
        }

        // Update, which keeps this flag current, does not run while the component is disabled, so
        // the flag is cleared here.
        Context.Model.IsInputTouching = false;
    }

    private void OnTapPoint(Vector3 position)
    {
        _currentMousePosition = position;
        _lastFrameMousePosition = _currentMousePosition;
    }

    private void OnHoldPoint(Vector3 position)
    {

        _currentMousePosition = position;
    }

    private void Update()
    {
        Context.Model.IsInputTouching = Input.GetMouseButton(0);
        // TouchHoldTime grows only while holding during a rise; on the ground, while falling or
        // after release it drops back to 0.
        if (Context.Model.IsInputTouching && Context.MoveModel.IsGrounded == false &&
            Context.MoveModel.IsUping == true)
        {
            Context.Model.TouchHoldTime += Time.deltaTime;
        }
        else
        {
            Context.Model.TouchHoldTime = 0;
        }
    }

    private void FixedUpdate()
    {
        var deltaMouseX = _currentMousePosition.x - _lastFrameMousePosition.x;

        // Example: if the pointer moved 0.8 since the last step, the step is clamped to the
        // default 0.5. The remaining 0.3 is dropped, because the current position becomes the new
        // baseline.
        Context.MoveModel.HorizontalMoveDistance = Mathf.Clamp(deltaMouseX, -_maxStepDistance, _maxStepDistance);
        _lastFrameMousePosition = _currentMousePosition;
    }
}
