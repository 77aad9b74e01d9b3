/*
 * Lets a placed level component be dragged on the level grid and double-clicked. At Start, the two
 * up/down floor types get a pooled MoveRangeObject child at their origin. A press records the
 * offset between the object and the pointer's world point. Each drag then snaps the object to the
 * LevelFactory map grid cell under pointer plus offset. Presses also feed a DoubleClickHelper,
 * whose double-click event is forwarded to LevelFactory.DClickComponent while the component is
 * enabled.
 */
using System;
using Garlalor;
using Garlalor.Utils;
using Prime31;
using UnityEngine;

public class ComponentSetter : MonoBehaviour
{
    private Vector3 _touchPosition;
    private Transform _transform;
    private Vector3 _offsetPosition;
    
    private DoubleClickHelper _dlickHelper;

    private void Awake()
    {
        _dlickHelper = new DoubleClickHelper();
    }

    private void Start()
    {
        _transform = transform;

        var levelComponent = GetComponent<LevelComponentBase>();
        if (levelComponent != null)
        {
            if (levelComponent.Type == LevelComponentType.UpDownFloorAuto
                || levelComponent.Type == LevelComponentType.UpDownFloorOrgan)
            {
                var rangeObject = MonoSingleton<PoolManager>.Instance.CreateObject("MoveRangeObject");
                rangeObject.transform.SetParent(_transform);
                rangeObject.transform.localPosition = Vector3.zero;
            }
        }
    }

    private void OnMouseDown()
    {
        var touchPosition = Input.mousePosition;
        // A z of 10 is the distance from the camera used to project the screen point; OnMouseDrag
        // uses the same value, so the stored offset stays consistent between the two.
        Vector3 screenPosition = Camera.main.ScreenToWorldPoint(new Vector3(touchPosition.x, touchPosition.y, 10));

        // Keeping this offset stops the object from jumping so that its pivot sits under the
        // pointer when the drag starts.
        _offsetPosition = _transform.position - screenPosition;

        _dlickHelper.Click();
    }

    private void OnMouseDrag()
    {
        var touchPosition = Input.mousePosition;
        Vector3 screenPosition = Camera.main.ScreenToWorldPoint(new Vector3(touchPosition.x, touchPosition.y, 10));

        var factory = Singleton<SceneElementManager>.Instance.Resolve<LevelFactory>();
        // WorldToCell followed by CellToWorld puts the object on the cell's origin, so it moves in
        // whole cells rather than following the pointer smoothly.
        Vector3Int targetPosition = factory.MapGrid.WorldToCell(screenPosition + _offsetPosition);
        _transform.position = factory.MapGrid.CellToWorld(targetPosition);
    }

    private void OnEnable()
    {
        _dlickHelper.OnDClick += DClickTrigger;
    }

    private void OnDisable()
    {
        _dlickHelper.OnDClick -= DClickTrigger;
    }

    private void DClickTrigger()
    {
        LevelFactory factory = Singleton<SceneElementManager>.Instance.Resolve<LevelFactory>();
        factory.DClickComponent(this);
    }
}
