/*
 * Singleton wait panel. Show opens it and starts a timer that hides it after _maxDisplayDuration
 * seconds (8 by default). Calling Hide before then closes the panel and stops the timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WaitAdLoadWindow : MonoSingleton<WaitAdLoadWindow>
{
    [SerializeField] 
    private GameObject _mainPanel;

    [SerializeField] 
    private float _maxDisplayDuration = 8.0f;

    public WaitAdLoadWindow()
    {
    }

    public void Show()
    {
        _mainPanel.SetActive(true);
        StartCoroutine("MaxDisplay");
    }

    public void Hide()
    {
        _mainPanel.SetActive(false);
        StopCoroutine("MaxDisplay");
    }

    private IEnumerator MaxDisplay()
    {
        yield return Yielders.Get(_maxDisplayDuration);
        Hide();
    }
}
