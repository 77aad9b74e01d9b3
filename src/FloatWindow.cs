/*
 * Singleton toast that shows a text message. Each Show resets alpha to zero, stops any running
 * Wait coroutine and starts it again. Wait fades the group in over _fadeTime, holds for _waitTime,
 * fades out, then hides the group. Starting the coroutine by name is what lets
 * StopCoroutine("Wait") cancel the previous run.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FloatWindow : MonoSingleton<FloatWindow>
{
    [SerializeField]
    private float _fadeTime;

    [SerializeField]
    private float _waitTime;

    [SerializeField]
    private Text _text;

    [SerializeField]
    private CanvasGroup _group;

    private void Start()
    {
        _group.gameObject.SetActive(false);
    }

    public void Show(string text)
    {
        RestAnim();
        _text.text = text;
        StartCoroutine("Wait");
    }

    private void RestAnim()
    {
        _group.alpha = 0;
        StopCoroutine("Wait");
        _group.gameObject.SetActive(true);
    }

    private IEnumerator Wait()
    {
        _group.DOFade(1, _fadeTime);
        
        yield return Yielders.Get(_waitTime);
        
        _group.DOFade(0, _fadeTime);
        
        yield return Yielders.Get(_fadeTime);
        
        _group.gameObject.SetActive(false);
    }
}
