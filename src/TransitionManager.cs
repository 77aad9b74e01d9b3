using System;
using System.Collections;

/// <summary>
/// Timed scene change: waits inTime, runs onMiddle, waits outTime, then runs onComplete.
/// </summary>
public class TransitionManager : MonoSingleton<TransitionManager>
{
    public void Transition(float inTime, Action onMiddle, float outTime, Action onComplete = null)
    {
        StartCoroutine(DoTransition(inTime, onMiddle, outTime, onComplete));
    }

    private IEnumerator DoTransition(float inTime, Action onMiddle, float outTime, Action onComplete)
    {
        yield return Yielders.Get(inTime);
        onMiddle();
        yield return Yielders.Get(outTime);
        if (onComplete != null)
        {
            onComplete();
        }
    }
}
