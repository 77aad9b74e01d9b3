/*
 * The player's rabbit as a scene element. OnInit creates its models, collects controllers and
 * views from sibling components, and registers four states with the transitions allowed between
 * them. Spawn places it, and SaveRabbit brings it back after a short freeze and invincibility. A
 * death is reported to the game's state rather than to the rabbit's own.
 */
using System.Collections;
using Garlalor;
using UnityEngine;

public class Rabbit : GenericSceneElement<Rabbit, RabbitState>
{
    [InjectElement]
    public InGame InGame
    {
        get;
        private set;
    }

    public Rigidbody2D Rigidbody
    {
        get;
        private set;
    }

    public Transform Transform
    {
        get;
        private set;
    }

    public RabbitModel Model
    {
        get;
        private set;
    }

    public RabbitMoveModel MoveModel
    {
        get;
        private set;
    }

    public Transform GroundAttachTransform
    {
        get;
        private set;
    }

    protected override void OnInit(object data)
    {
        // Creates a separate child point for ground contact, reset to the rabbit's origin.
        GroundAttachTransform = new GameObject("GroundTouchTransform").transform;
        GroundAttachTransform.SetParent(transform);
        GroundAttachTransform.ResetLocal();
        Rigidbody = GetComponent<Rigidbody2D>();
        Transform = GetComponent<Transform>();
        Model = new RabbitModel();
        MoveModel = new RabbitMoveModel();
        Models.Add(MoveModel);
        Models.Add(Model);

        Controllers.Add(GetComponent<RabbitMove>());
        Controllers.Add(GetComponent<RabbitInputController>());
        Controllers.Add(GetComponent<RabbitGround>());
        Controllers.Add(GetComponent<RabbitCollisionController>());
        Controllers.Add(GetComponent<RabbitGroundObjectUpdater>());

        Views.Add(GetComponent<RabbitEffect>());
        Views.Add(GetComponent<RabbitAudio>());
        Views.Add(GetComponent<RabbitAnim>());

        AddState(new RabbitStandbyState(), RabbitState.Standby);
        AddState(new RabbitPlayingState(), RabbitState.Playing);
        AddState(new RabbitStopState(), RabbitState.Stop);
        AddState(new RabbitDeadState(), RabbitState.Dead);

        // Allowed moves: Standby to Playing, Playing to Dead or Stop, Stop back to Standby, and
        // Dead to Playing or Standby.
        this.AddStateTransition<RabbitStandbyState, RabbitPlayingState>();
        this.AddStateTransition<RabbitPlayingState, RabbitDeadState>();
        this.AddStateTransition<RabbitPlayingState, RabbitStopState>();
        this.AddStateTransition<RabbitStopState, RabbitStandbyState>();
        this.AddStateTransition<RabbitDeadState, RabbitPlayingState>();
        this.AddStateTransition<RabbitDeadState, RabbitStandbyState>();
    }

    public void SetFallingHigh()
    {
        MoveModel.IsFallingHigh = true;
    }

    public void TriggerDead()
    {
        // Death goes through the game's state, not through RabbitState directly.
        InGame.StateModel.CurrentState = InGameState.BallDead;
    }

    public void Spawn(Vector3 spawnPosition)
    {
        Transform.position = spawnPosition;
        // The spawn height becomes the reference height, the same field that TouchJumpMushroom
        // sets.
        Model.ArriveYValue = spawnPosition.y;
        MoveModel.YVelocity = 0;
        Rigidbody.angularVelocity = float.Epsilon;
        // Puts the ground point back at the spawn spot and back under the rabbit.
        GroundAttachTransform.position = spawnPosition;
        GroundAttachTransform.SetParent(Transform);
    }

    public void SaveRabbit(Vector3 spawnPosition)
    {
        MoveModel.IsFallingHigh = false;
        Job.Make(DelayOutFreezing());
        Spawn(spawnPosition);
        // Dead to Playing is a registered transition, so this works after a death.
        StateModel.CurrentState = RabbitState.Playing;
    }

    public void TouchJumpMushroom(Mushroom mushroom)
    {
        MoveModel.IsTouchMoshroom = true;
        Model.ArriveYValue = mushroom.transform.position.y;
    }

    /// <summary>
    /// Timeline: frozen and invincible for 0.5 s, then free but still invincible for 1 s more, 1.5
    /// s in all.
    /// </summary>
    private IEnumerator DelayOutFreezing()
    {
        Model.IsInvincible = true;
        MoveModel.IsFreezing = true;
        yield return Yielders.Get(0.5f);
        MoveModel.IsFreezing = false;
        yield return Yielders.Get(1f);
        Model.IsInvincible = false;
    }
}
