/*
 * Win state. On entry it logs a pass, adds to the ad counter, has the result controller store
 * progress, stops and hides the rabbit, and hides the playing UI. It then plays the win sound,
 * possibly shows an ad or the rating window, and shows the win UI, which end() hides again.
 */
using Garlalor;
using Obberel;
using UnityEngine;

/// <summary>
/// 游戏结束状态，出现胜利
/// </summary>
public class InGameEndState : Prime31.StateKit.SKState<InGame>
{
    public override void begin()
    {
        AppLogger.onPassFail(true);
        App.Instance.ADModel.AddAccumulateCount();
        _context.GetController<InGameResultController>().HanleGameWin();
        _context.Rabbit.StateModel.CurrentState = RabbitState.Stop;
        _context.Rabbit.gameObject.SetActive(false);
        _context.GetView<InGamePlayingUI>().Deactivate();
        EndAction();
    }

    private void EndAction()
    {
        // The perfect clip plays only when all three carrots were collected this attempt.
        MonoSingleton<AudioManager>.Instance.PlayPointSound(_context.Model.IsPrefectPassLevel ? _context.PrefectWinClip : _context.WinClip, 5f);

        // When the ad counter calls for an ad, an interstitial is shown and the counter is
        // cleared. The rating window is only considered on wins where no ad was shown.
        if (App.Instance.ADModel.NeedPlayPassLevelAd)
        {
            Velletec.Lei31AdManager.Instance.ShowInterstitial();
            App.Instance.ADModel.ClearAccumulate();
        }
        else
        {
            if (EvaluateWindow.CanShow())
            {
                MonoSingleton<EvaluateWindow>.Instance.Show();
            }
        }

        _context.GetView<InGameWinUI>().Activate();
    }

    public override void end()
    {
        _context.GetView<InGameWinUI>().Deactivate();
    }
}
