/*
 * Debug page titled "Rabbit" that prints the current rabbit's name. Once a Rabbit can be resolved
 * from the scene element manager, it also prints the rabbit's movement and input state, read fresh
 * on each Draw.
 */
using Garlalor;
using Garlalor.Utils;
using UnityEngine;
public class DebugRabbit : IDebugPage
{
    public string Title
    {
        get { return "Rabbit"; }
    }


    public void Draw()
    {
        GUILayout.Label("Current Rabbit:" + App.Instance.Model.CurrentRabbit.NameEn);
        // The resolved Rabbit is cached. While none is found, resolution is retried on every Draw
        // and only the name label is shown.
        if (_rabbit == null)
        {
            _rabbit = SceneElementManager.Instance.Resolve<Rabbit>();
        }

        if (_rabbit == null)
        {
            return;
        }
        GUILayout.Label("IsGrounded:" + _rabbit.MoveModel.IsGrounded);
        GUILayout.Label("IsFreezing:" + _rabbit.MoveModel.IsFreezing);
        GUILayout.Label("IsInvincible:" + _rabbit.Model.IsInvincible);
        GUILayout.Label("YVelocity:" + _rabbit.MoveModel.YVelocity);
        GUILayout.Label("IsUping:" + _rabbit.MoveModel.IsUping);
        GUILayout.Label("IsInputTouching:" + _rabbit.Model.IsInputTouching);
        GUILayout.Label("TouchHoldTime:" + _rabbit.Model.TouchHoldTime);
        GUILayout.Label("IsFallingHigh:" + _rabbit.MoveModel.IsFallingHigh);
        GUILayout.Label("DropDownDistance:" + _rabbit.MoveModel.DropDownDistance);
    }

    private Rabbit _rabbit;
}
