/*
 * Gameplay pointer input. Each frame while a camera is set, it raises OnTap on the left-button
 * press frame and OnHold on every held frame. Both carry the pointer projected _nearClipPlane
 * units (10 by default) in front of the camera. Instance finds the scene's component on first
 * access and caches it.
 */
using System;
using UnityEngine;

public class PlayerInputModule : MonoBehaviour
{
    private static PlayerInputModule _instance;
    public static PlayerInputModule Instance
    {
        get
        {
            // The search also repeats after the cached object is destroyed, because Unity's ==
            // reports destroyed objects as null.
            if (_instance == null)
            {
                _instance = FindObjectOfType<PlayerInputModule>();
            }

            return _instance;
        }
    }

    public Action<Vector3> OnTap = (Vector3 pos) => { };
    public Action<Vector3> OnHold = (Vector3 pos) => { };

    [SerializeField] private Camera _camera;

    [SerializeField] 
    private float _nearClipPlane = 10f;

    private Vector3 _touchPosition;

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
    }
}
