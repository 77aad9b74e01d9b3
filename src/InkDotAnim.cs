/*
 * Shows a pooled ink dot: Play builds a DOTween sequence that grows the sprite from zero to full
 * scale over _scaleTime, holds three seconds, fades it out over _fadeTime, and then hands the
 * object back to the pool under ID.
 */
using DG.Tweening;
using Garlalor;
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class InkDotAnim : MonoBehaviour
{
    private Sequence _sequence;

    [SerializeField]
    private float _scaleTime = 0.4f;

    [SerializeField]
    private float _fadeTime = 1f;

    public static string ID = "InkDot";

    public void Play()
    {
        // Killing the running sequence lets Play restart cleanly; otherwise the old OnComplete
        // could free the object in the middle of a replay.
        if (_sequence != null)
        {
            _sequence.Kill();
        }

        var renderer = GetComponent<SpriteRenderer>();
        transform.localScale = Vector3.zero;
        // Restores the alpha that the previous fade left at zero.
        renderer.color = Color.white;
        _sequence = DOTween.Sequence();
        _sequence.Append(this.transform.DOScale(1, _scaleTime));
        _sequence.AppendInterval(3);
        _sequence.Append(renderer.DOFade(0, _fadeTime));
        _sequence.OnComplete(Complete);
    }

    private void Complete()
    {
        MonoSingleton<PoolManager>.Instance.FreeObject(ID, this.gameObject);
        // Cleared so that a later Play does not kill a sequence that has already finished.
        _sequence = null;
    }
}
