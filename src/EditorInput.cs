/*
 * Each frame, while a camera is assigned, turns the left mouse button into three events. OnTap
 * fires on the press frame and OnHold on every held frame, including the press frame; both carry
 * the pointer projected _nearClipPlane units in front of the camera. OnUp fires on release.
 */
using System;
using UnityEngine;

public class EditorInput : MonoBehaviour
{
    /// <summary>
    /// No-op default delegates let Update invoke the events without null checks.
    /// </summary>
    public Action<Vector3> OnTap = (Position) => { };
    public Action<Vector3> OnHold = (Position) => { };
    public Action OnUp = () => { };

    [SerializeField] private Camera _camera;

    [SerializeField] 
    private float _nearClipPlane = 2.0f;
    
    private void Update()
    {
        if (_camera == null)
        {
            return;
        }
        
        if (Input.GetMouseButtonDown(0))
        {
            var position = Input.mousePosition;
            var targetPosition = _camera.ScreenToWorldPoint(new Vector3(position.x, position.y, _nearClipPlane));
            OnTap(targetPosition);
        }

        if (Input.GetMouseButton(0))
        {
            var position = Input.mousePosition;
            var targetPosition = _camera.ScreenToWorldPoint(new Vector3(position.x, position.y, _nearClipPlane));
            OnHold(targetPosition);
        }

        if (Input.GetMouseButtonUp(0))
        {
            OnUp();
        }
    }
}
