/*
 * Runs once in Start. On devices that ScreenSizeFitter reports as IsIPhone10, it sets this
 * RectTransform's vertical offsets to fixed values, and other devices keep their layout.
 */
using Prime31;
using UnityEngine;


[RequireComponent(typeof(RectTransform))]
public class HeighUIFitter : MonoBehaviour, IObjectInspectable
{
    private RectTransform _rect;
    void Start ()
    {
        _rect = GetComponent<RectTransform>();
        if (ScreenSizeFitter.IsIPhone10)
        {
            FitIPhone10();
        }
        Debug.Log(SystemInfo.deviceModel);
    }
    
    [MakeButton]
    private void FitIPhone10()
    {
        // Only the y parts of offsetMax (top edge) and offsetMin (bottom edge) change, and both x
        // values are kept.
        var top = -353f;
        var down = 182.4f;
        _rect.offsetMax = new Vector2(_rect.offsetMax.x,top);
        _rect.offsetMin = new Vector2(_rect.offsetMin.x,down);
    }
}
