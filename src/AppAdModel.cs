/*
 * Decides when a level-pass ad should play, from a count of played levels and an accumulated
 * in-game duration, both reset by ClearAccumulate.
 */
using Garlalor;
using UnityEngine;

public class AppAdModel : ElementModel
{
    //现阶段累积的局数，根据这个来判断是否打开广告
    public int AccumulatePlayAdCount { get; private set; }

    public bool NeedPlayPassLevelAd
    {
        get
        {
            // No ad plays offline or after ad removal, and none while the entered level is 12 or
            // below.
            if (Application.internetReachability == NetworkReachability.NotReachable
                || MonoSingleton<Velletec.Lei31AdManager>.Instance.RemoveControl.IsAdRemoved)
            {
                return false;
            }

            if (App.Instance.Model.EnterLevelNumber <= 12)
            {
                return false;
            }
            // Either trigger is enough: with only 3 plays, a duration of 151 already returns true.
            return AccumulatePlayAdCount >= 15 || InGamePlayAccumulateDuration > 150;
        }
    }

    public float InGamePlayAccumulateDuration { get; set; }

    public void ClearAccumulate()
    {
        AccumulatePlayAdCount = 0;
        InGamePlayAccumulateDuration = 0;
    }

    public void AddAccumulateCount()
    {
        AccumulatePlayAdCount++;
    }
}
