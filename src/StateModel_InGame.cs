/*
 * States of the InGame state machine, plus a small hint component. Standby spawns the rabbit at
 * the first spawn point, resets the map and models, shows the HUD and waits for a hold. That hold
 * passes the touch point to the rabbit's input controller and switches to Playing. Playing enables
 * the dead-trigger controller, adds play time for the ad model on each update, and moves to End
 * when the rabbit touches the end-level floor. RabbitDead counts the death, records a tombstone
 * where the rabbit lands, and opens the save UI after one second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Garlalor.Utils;
using Prime31.StateKit;
using Obberel;
using UnityEngine;
using UnityEngine.UI;


public class InGamePlayingState : SKState<InGame>
{
    public InGamePlayingState()
    {
    }

    public override void begin()
    {
        _context.Rabbit.StateModel.CurrentState = RabbitState.Playing;
        _context.InGameCamera.StateModel.CurrentState = CameraState.Normal;

        _context.GetView<InGamePlayingUI>().Activate();
        _context.GetView<InGameSaveUI>().Deactivate();
        _context.GetController<InGameDeadTriggerController>().Activate();
        _context.GetController<InGameTombstoneController>().OpenClosetTombstone();

        // Subscribed in begin and removed in end, so touching the end floor switches to End only
        // while this state is active.
        _context.Rabbit.Model.OnCollideEndLevelFloor += CollideEndLevelFloor;
    }

    public override void end()
    {
        _context.Rabbit.Model.OnCollideEndLevelFloor -= CollideEndLevelFloor;
    }

    private void CollideEndLevelFloor()
    {
        _context.StateModel.CurrentState = InGameState.End;
    }

    private void MoveToPointComplete()
    {
        
    }

    public override void update(float deltaTime)
    {
        // deltaTime is added on each update of this state, so the total grows with time spent
        // playing.
        Singleton<App>.Instance.ADModel.InGamePlayAccumulateDuration += deltaTime;
    }
}

public class InGameRabbitDeadState : SKState<InGame>
{
    public InGameRabbitDeadState()
    {
    }

    public override void begin()
    {
        Singleton<App>.Instance.Statistics.AddDeadTime();
        Singleton<App>.Instance.ADModel.AddAccumulateCount();

        _context.Rabbit.StateModel.CurrentState = RabbitState.Dead;

        UpdateDeadTime();

        // Subscribing first and then checking IsGrounded covers both cases: a rabbit already on
        // the ground saves at once, otherwise the first ground touch saves. SaveTombstone
        // unsubscribes itself, so it runs once.
        _context.Rabbit.MoveModel.OnTouchGround += SaveTombstone;
        if (_context.Rabbit.MoveModel.IsGrounded)
        {
            SaveTombstone();
        }
        // 时长后激活UI

        AppLogger.onPassFail(false);

        Job.Make(Delay());
    }

    private IEnumerator Delay()
    {
        yield return Yielders.Get(1f);
        _context.GetView<InGameSaveUI>().Activate();
    }

    public override void end()
    {
        _context.GetView<InGameSaveUI>().Deactivate();
    }

    private void SaveTombstone()
    {
        _context.Rabbit.MoveModel.OnTouchGround -= SaveTombstone;
        // The stone is placed at the rabbit's position but left inactive, and then the tombstone
        // list is saved.
        _context.GetController<InGameTombstoneController>().AddOneStone(_context.Rabbit.Transform.position).SetActive(false);
        _context.GetController<InGameTombstoneController>().Save();
    }

    private void UpdateDeadTime()
    {
        // Read, increment, write: for example, a stored 4 becomes 5.
        int time = PlayerDataStorage.GetDeadTime();
        time++;
        PlayerDataStorage.SetDeadTime(time);
    }
}

public class InGameStandbyState : SKState<InGame>
{
    public InGameStandbyState()
    {
    }

    public override void begin()
    {
        // Needs at least one spawn point; index 0 is used every time.
        _context.Rabbit.Spawn(_context.Model.CurrentMap.SpawnPoints[0].position);
        _context.Rabbit.StateModel.CurrentState = RabbitState.Standby;
        _context.InGameCamera.StateModel.CurrentState = CameraState.Standby;   
        
        _context.Rabbit.gameObject.SetActive(true);
        
        _context.GetView<InGamePlayingUI>().Activate();
        _context.GetView<InGamePlayingUI>().Reset();
        _context.GetView<InGameSaveUI>().Deactivate();
        _context.GetController<InGameDeadTriggerController>().Deactivate();

        // Any held frame, including the first press frame, ends Standby and starts Playing.
        PlayerInputModule.Instance.OnHold += ChangeState;
        
        // 复位相关事件
        Singleton<App>.Instance.Statistics.AddPlayLevelTime();
        AppLogger.onSubStart(_context.Model.CurrentMap.CurrentLevel.ToString());
        _context.Model.CurrentMap.Reset();
        _context.ResetAllModels();
    }

    public override void end()
    {
        PlayerInputModule.Instance.OnHold -= ChangeState;
    }

    private void ChangeState(Vector3 position)
    {
        _context.Rabbit.GetController<RabbitInputController>().SetOriginData(position);
        _context.StateModel.CurrentState = InGameState.Playing;
    }
}

public class AddHeartHint : MonoBehaviour
{
    [SerializeField] private Text _numberText;
    [SerializeField] private Text _pauseText;
    
    public static String PoolID = "AddHeartHint";

    public void ShowHint(int number)
    {
        _numberText.text = number.ToString();
    }

    private void OnEnable()
    {
        
    }
}
