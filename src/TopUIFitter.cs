/*
 * Runs once in Start. On devices that ScreenSizeFitter reports as IsIPhone10, it moves this
 * RectTransform down by ScreenSizeFitter.IPhone10DownDistance. The x position is unchanged, and
 * other devices are left alone.
 */
using Prime31;
using UnityEngine;


[RequireComponent(typeof(RectTransform))]
public class TopUIFitter : MonoBehaviour
{
    private RectTransform _rect;
    
    void Start ()
    {
        _rect = GetComponent<RectTransform>();
        if (ScreenSizeFitter.IsIPhone10)
        {
            FitIPhone10();
        }
    }
    
    private void FitIPhone10()
    {
        _rect.anchoredPosition = new Vector2(_rect.anchoredPosition.x,
            _rect.anchoredPosition.y - ScreenSizeFitter.IPhone10DownDistance);
    }
}
