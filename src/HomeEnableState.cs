/*
 * Home state for the active home screen. On entry it shows either the home screen or the level
 * panel, hides the purchase panel, shows the banner, and subscribes Home.ChangeIntoGame to level
 * start. On exit it unsubscribes and destroys the banner.
 */
using Velletec;
using Prime31.StateKit;
using UnityEngine;
using Garlalor.Utils;

public class HomeEnableState : SKState<Home>
{
    public override void begin()
    {
        // HomeScreen shows the home screen. Any other value opens the level panel directly.
        if(App.Instance.Model.InToHomeAction== IntoHomeAction.HomeScreen)
        {
            _context.GetView<HomeScreen>().Activate();
            _context.GetView<RabbitLevelPanel>().Deactivate();
        }
        else
        {
            _context.GetView<HomeScreen>().Deactivate();
            _context.GetView<RabbitLevelPanel>().Activate();
        }
        _context.GetView<PurchasePanel>().Deactivate();
       
        Lei31AdManager.Instance.ShowBanner();
          App.Instance.Model.OnStartLevel += _context.ChangeIntoGame;
    }

    public override void end()
    {
        App.Instance.Model.OnStartLevel -= _context.ChangeIntoGame;
        // Banner teardown is skipped while Lei31AdManager.IsQuiting is set.
        if (!Lei31AdManager.IsQuiting)
        {
            Lei31AdManager.Instance.DestroyBanner();
        }
    }
}
