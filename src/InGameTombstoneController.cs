/*
 * Keeps track of pooled tombstone objects for the current level. Install places one stone for each
 * coordinate stored for the level, and AddOneStone adds a stone and marks it as the most recent.
 * Save writes all positions back to storage, and Clear returns everything to the pool.
 * OpenClosetTombstone shows a rabbit-soul object above the most recently added stone, or hides the
 * soul when no stone exists.
 */
using System.Collections.Generic;
using System.Linq;
using Garlalor;
using UnityEngine;

/// <summary>
/// 游戏中的墓碑管理控制器
/// </summary>
public class InGameTombstoneController : ElementBehavior<InGame>
{
    /// <summary>墓碑对象ID</summary>
    public const string TombstoneID = "Tombstone";

    /// <summary>兔子灵魂ID</summary>
    public const string RabbitSoulID = "RabbitSoul";

    private List<GameObject> _tombstoneList;

    private GameObject _rabbitSoul;

    private GameObject _closestTombstone;

    /// <summary>
    /// 初始化
    /// </summary>
    protected override void OnInit()
    {
        _tombstoneList = new List<GameObject>();
    }

    /// <summary>
    /// 在当前关卡中安装上墓碑
    /// </summary>
    public void Install()
    {
        InstallTombstone(Context.Model.CurrentMap.CurrentLevel);
    }

    /// <summary>
    /// 清空当前关卡中所有的墓碑
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < _tombstoneList.Count; i++)
        {
            MonoSingleton<PoolManager>.Instance.FreeObject(TombstoneID, _tombstoneList[i]);
        }

        MonoSingleton<PoolManager>.Instance.FreeObject(RabbitSoulID, _rabbitSoul);

        // The list is emptied after freeing, so the next Clear does not free the same objects
        // again.
        _tombstoneList.Clear();
        _rabbitSoul = null;
        _closestTombstone = null;
    }

    /// <summary>
    /// 保存墓碑
    /// </summary>
    public void Save()
    {
        // Only x and y are kept, and z is dropped when saving.
        List<Vector2> tombstoneCoords = _tombstoneList.Select(t => new Vector2(t.transform.position.x, t.transform.position.y)).ToList();
        PlayerDataStorage.SetLevelTombstones(tombstoneCoords, Context.Model.CurrentMap.CurrentLevel);
    }

    /// <summary>
    /// 打开最近的一个墓碑
    /// </summary>
    public void OpenClosetTombstone()
    {
        if (_rabbitSoul == null)
        {
            // The soul is created once and reused until Clear frees it.
            _rabbitSoul = MonoSingleton<PoolManager>.Instance.CreateObject(RabbitSoulID);
        }

        // With no stone placed since the last Clear, the soul is hidden instead of positioned.
        if (_closestTombstone != null)
        {
            _closestTombstone.SetActive(true);
            _rabbitSoul.SetActive(true);
            _rabbitSoul.transform.position = _closestTombstone.transform.position + Vector3.up * 1.5f;
        }
        else
        {
            _rabbitSoul.SetActive(false);
        }
    }

    /// <summary>
    /// 增加一个墓碑
    /// </summary>
    public GameObject AddOneStone(Vector2 position)
    {
        GameObject o = MonoSingleton<PoolManager>.Instance.CreateObject(TombstoneID);
        _tombstoneList.Add(o);
        o.transform.position = position;
        // The newest stone becomes the target for OpenClosetTombstone, so right after Install it
        // is the last stored coordinate.
        _closestTombstone = o;

        return o;
    }

    /// <summary>
    /// 安装墓碑
    /// </summary>
    private void InstallTombstone(int levelNumber)
    {
        List<Vector2> tombstoneCoords = PlayerDataStorage.GetLevelTombstones(levelNumber);
        for (int i = 0; i < tombstoneCoords.Count; i++)
        {
            AddOneStone(tombstoneCoords[i]);
        }
    }
}
