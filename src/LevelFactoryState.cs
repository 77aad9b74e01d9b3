/*
 * The two states of the level factory. Entering Editing hides the home list, shows the editing UI
 * and settings panel, turns on camera movement, and builds the map from the current file. Entering
 * Ready reverses those view and camera changes and frees the pool.
 */
using Garlalor;
using Prime31.StateKit;
using UnityEngine;

public class LevelFactoryEditingState : SKState<LevelFactory>
{
    public override void begin()
    {
        base._context.GetView<LevelFactoryHome>().Deactivate();
        base._context.GetView<LevelFactoryEditingUI>().Activate();
        base._context.GetView<ComponentSettingPanel>().Activate();
        base._context.GetController<FactoryCameraMover>().Activate();
        // Runs last, after the views and camera mover are active.
        base._context.GetController<FactoryEditController>().StartEdit();
    }
}

public class LevelFactoryReadyState : SKState<LevelFactory>
{
    public override void begin()
    {
        base._context.GetView<LevelFactoryHome>().Activate();
        base._context.GetView<LevelFactoryEditingUI>().Deactivate();
        base._context.GetView<ComponentSettingPanel>().Deactivate();
        base._context.GetController<FactoryCameraMover>().Deactivate();
        // Frees all pooled objects when editing ends.
        PoolManager.Instance.FreeAll();
    }

    public override void end()
    {
    }
}
