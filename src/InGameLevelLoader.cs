/*
 * Builds the level map. It points the in-game model at the serialized map and sets the map's level
 * from the app model. One frame later it loads that level and shows the rainbow start only for the
 * rabbit with ID 5, and the ground start for every other rabbit.
 */
using System.Collections;
using Garlalor;
using UnityEngine;

/// <summary>
/// 负责加载游戏关卡的加载器
/// </summary>
public class InGameLevelLoader : ElementBehavior<InGame>
{
    //彩虹兔ID
    public const int RinbowRabbitID = 5;

    [SerializeField]
    private Map _mapTemlate = null;

    /// <summary>
    /// 构造当前关卡地图
    /// </summary>
    public void LoadCurrentLevelMap()
    {
        Context.Model.CurrentMap = _mapTemlate;
        _mapTemlate.CurrentLevel = App.Instance.Model.EnterLevelNumber;

        StartCoroutine(DelayLoad());
    }

    private IEnumerator DelayLoad()
    {
        // Loading waits for the end of the frame, so LoadCurrentLevelMap returns before the map
        // content exists.
        yield return Yielders.EndOfFrame;
        LevelLoader.LoadLevel(_mapTemlate);

        _mapTemlate.StartGround.gameObject.SetActive(App.Instance.Model.CurrentRabbit.RabbitID != RinbowRabbitID);
        _mapTemlate.StartRinbow.gameObject.SetActive(App.Instance.Model.CurrentRabbit.RabbitID == RinbowRabbitID);
    }
}
