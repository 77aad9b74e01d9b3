/*
 * Loading state. It starts the map load, hides the win UI and rebuilds the level's tombstones.
 * After an end-of-frame wait it initialises the map and moves to Standby.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 游戏加载阶段，用于初始化内容
/// </summary>
public class InGameLoadingState : Prime31.StateKit.SKState<InGame>
{
    public override void begin()
    {
        _context.GetController<InGameLevelLoader>().LoadCurrentLevelMap();
        _context.GetView<InGameWinUI>().Deactivate();
        // Clearing before Install returns the stones from a previous attempt or level to the pool
        // before the stored ones are placed.
        _context.GetController<InGameTombstoneController>().Clear();
        _context.GetController<InGameTombstoneController>().Install();
        Job.Make(DelayChange());
    }

    private IEnumerator DelayChange()
    {
        yield return Yielders.EndOfFrame;

        _context.Model.CurrentMap.InitMap();
        _context.StateModel.CurrentState = InGameState.Standby;
    }

    public override void end()
    {
        
    }
}
