/*
 * Home state that does no work on entry or exit.
 */
using Prime31.StateKit;
using UnityEngine;

public class HomeDisableState : SKState<Home>
{
    public override void begin()
    {
    }

    public override void end()
    {
        
    }
}
