/*
 * Drives the rabbit's Animator from its models. On each physics step it sets the standing and
 * rising flags. It also sums horizontal movement to decide which way the rabbit faces and stores
 * that facing in the move model as well. The end-floor event forces the standing flag, and outside
 * calls set and clear the death flag. RabbitAnimatorName holds the parameter names.
 */
using Garlalor;
using Garlalor.Utils;
using UnityEngine;

public class RabbitAnim : ElementBehavior<Rabbit>
{
    [SerializeField]
    private Animator _rabbitAnimator;

    [SerializeField]
    private float _selectForwardDistance = 1f;

    private RabbitModel _model;

    private RabbitMoveModel _moveModel;

    private float _accumulateMoveDistance;

    private System.Action _onMoveToPointComplete;

    protected override void OnInit()
    {
        _model = Context.Model;
        _moveModel = Context.MoveModel;
        // The controller comes from the rabbit currently chosen in the app model, so the parameter
        // names below must exist in each such controller.
        _rabbitAnimator.runtimeAnimatorController = Singleton<App>.Instance.Model.CurrentRabbit.Controller;
    }

    /// <summary>
    /// Uses _model, so OnInit must have run before the first enable.
    /// </summary>
    private void OnEnable()
    {
        _model.OnCollideEndLevelFloor += OnCollideEndLevelFloor;
    }

    private void OnDisable()
    {
        _model.OnCollideEndLevelFloor -= OnCollideEndLevelFloor;
    }

    private void OnCollideEndLevelFloor()
    {
        AnimatorHelper.SetParameter(_rabbitAnimator, RabbitAnimatorName.IsStand, true);
    }

    public void PlayDeadAnim()
    {
        AnimatorHelper.SetParameter(_rabbitAnimator, RabbitAnimatorName.IsDead, true);
    }

    public void EndDeadAnim()
    {
        AnimatorHelper.SetParameter(_rabbitAnimator, RabbitAnimatorName.IsDead, false);
    }

    private void FixedUpdate()
    {
        // Standing means grounded with no touch held.
        AnimatorHelper.SetParameter(_rabbitAnimator, RabbitAnimatorName.IsStand, Context.MoveModel.IsGrounded && !_model.IsInputTouching);
        AnimatorHelper.SetParameter(_rabbitAnimator, RabbitAnimatorName.IsUp, Context.MoveModel.IsUping);
        _accumulateMoveDistance += _moveModel.HorizontalMoveDistance;
        // Facing changes only after more than _selectForwardDistance of net movement one way, and
        // then the sum restarts. With the default of 1 and 0.4 per step to the right, the third
        // step reaches 1.2 and faces right. Back-and-forth movement that stays under 1 keeps the
        // current facing.
        if (_accumulateMoveDistance > _selectForwardDistance)
        {
            AnimatorHelper.SetParameter(_rabbitAnimator, RabbitAnimatorName.IsLeftForward, false);
            _accumulateMoveDistance = 0;
            Context.MoveModel.IsForwardLeft = false;
        }
        else if (_accumulateMoveDistance < -_selectForwardDistance)
        {
            AnimatorHelper.SetParameter(_rabbitAnimator, RabbitAnimatorName.IsLeftForward, true);
            _accumulateMoveDistance = 0;
            Context.MoveModel.IsForwardLeft = true;
        }
    }
}

/// <summary>
/// Animator parameter names, kept as fields so that every caller uses the same spelling.
/// </summary>
public class RabbitAnimatorName
{
    public static string IsStand = "IsStand";

    public static string IsUp = "IsUp";

    public static string IsDead = "IsDead";

    public static string IsLeftForward = "IsLeftForward";
}
