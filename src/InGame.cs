/*
 * Root element of the play scene. On init it creates the per-level model, registers the loader,
 * result, dead-trigger and tombstone controllers and the three UI views, and builds a state
 * machine whose states reach all of these through this context. Start puts the machine into
 * Loading, and Update ticks it each frame. The public methods continue after the rabbit is saved,
 * restart, leave for the home scene or advance a level, and log the current level before changing
 * state.
 */
using Garlalor;
using Obberel;
using UnityEngine;

/// <summary>
/// 游戏场景主元素
/// </summary>
public class InGame : GenericSceneElement<InGame, InGameState>
{
    [InjectElement]
    public Rabbit Rabbit { get; private set; }

    [InjectElement]
    public InGameCamera InGameCamera { get; private set; }

    [SerializeField]
    public AudioClip WinClip;

    [SerializeField]
    public AudioClip PrefectWinClip;

    public InGameModel Model { get; private set; }
        
    protected override void OnInit(object data)
    {
        Model = new InGameModel();
        Models.Add(Model);

        // The components are looked up on this same GameObject, and the views among its children,
        // inactive ones included, so the scene must carry them there.
        Controllers.Add(GetComponent<InGameLevelLoader>());
        Controllers.Add(GetComponent<InGameResultController>());
        Controllers.Add(GetComponent<InGameDeadTriggerController>());
        Controllers.Add(GetComponent<InGameTombstoneController>());

        Views.Add(GetComponentInChildren<InGamePlayingUI>(true));
        Views.Add(GetComponentInChildren<InGameSaveUI>(true));
        Views.Add(GetComponentInChildren<InGameWinUI>(true));

        AddState(new InGameLoadingState(), InGameState.Loading);
        AddState(new InGameStandbyState(), InGameState.Standby);
        AddState(new InGamePlayingState(), InGameState.Playing);
        AddState(new InGameRabbitDeadState(), InGameState.BallDead);
        AddState(new InGameEndState(), InGameState.End);

        // Registered transitions: Loading to Standby to Playing, Playing to End or RabbitDead, End
        // back to Playing, Loading or Standby, and RabbitDead to Playing or Standby.
        AddStateTransition<InGameLoadingState, InGameStandbyState>();
        AddStateTransition<InGameStandbyState, InGamePlayingState>();
        AddStateTransition<InGamePlayingState, InGameEndState>();
        AddStateTransition<InGameEndState, InGamePlayingState>();
        AddStateTransition<InGameEndState, InGameLoadingState>();
        AddStateTransition<InGameEndState, InGameStandbyState>();
        AddStateTransition<InGamePlayingState, InGameRabbitDeadState>();
        AddStateTransition<InGameRabbitDeadState, InGamePlayingState>();
        AddStateTransition<InGameRabbitDeadState, InGameStandbyState>();
    }

    public void SavingRabbitContinue()
    {
        AppLogger.onUse(AppLoggerConst.Mooncake, 1, Model.CurrentMap.CurrentLevel + "");
        // Revives the rabbit where it is now before re-entering Playing, which is a registered
        // transition out of the RabbitDead state.
        Rabbit.SaveRabbit(Rabbit.Transform.position);
        StateModel.CurrentState = InGameState.Playing;
    }

    /// <summary>
    /// 重新开始游戏
    /// </summary>
    public void RestartGame()
    {
        AppLogger.onSubEnd(Model.CurrentMap.CurrentLevel.ToString());
        // The switch to Standby is passed as the transition's callback instead of being applied at
        // once.
        MonoSingleton<TransitionManager>.Instance.Transition(0.5f, () => {
            StateModel.CurrentState = InGameState.Standby;
        }, 0.5f);
    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    public void ExitInGame()
    {
        AppLogger.onSubEnd(Model.CurrentMap.CurrentLevel.ToString());
        App.Instance.InToHomeScene();
    }

    /// <summary>
    /// 变换到下一个关卡
    /// </summary>
    public void ChangeNextLevel()
    {
        AppLogger.onSubEnd(Model.CurrentMap.CurrentLevel.ToString());
        MonoSingleton<TransitionManager>.Instance.Transition(0.5f, () => {
            // The app model's level is advanced before entering Loading, because the level loader
            // reads App.Instance.Model.EnterLevelNumber to build the map.
            App.Instance.Model.ChangeNextLevel();
            StateModel.CurrentState = InGameState.Loading;
        }, 0.5f);
    }

    /// <summary>
    /// Entering Loading here starts the chain in which InGameLoadingState moves on to Standby by
    /// itself.
    /// </summary>
    private void Start()
    {
        //初始化Model，初始化关卡数据
        StateModel.CurrentState = InGameState.Loading;
    }

    private void Update()
    {
        UpdateStateMachine();
    }
}
