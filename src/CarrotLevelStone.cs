/*
 * A collectible carrot that hands its index to the game model when touched. It then hides itself
 * and logs one carrot collected at the current level. The index is saved into the component data's
 * parameters and read back from them. Stones are ordered by height.
 */
using System;
using UnityEngine;
public class CarrotLevelStone : LevelComponentBase, IComparable<CarrotLevelStone> {
    private int _index;
    
    public void Reset(int index)
    {
        // Sets the index and shows the stone again, so a collected stone can be reused.
        this._index = index;
        this.gameObject.SetActive(true);
    }

    protected override void OnTriggerRabbit(Rabbit rabbit)
    {
        rabbit.InGame.Model.GetCarrot(_index);
        gameObject.SetActive(false);
        Obberel.AppLogger.onCollect(AppLoggerConst.Carrot,1,rabbit.InGame.Model.CurrentMap.CurrentLevel.ToString());
    }

    public override LevelComponentData ParseToData()
    {
        var levelComponentData = base.ParseToData();
        levelComponentData.Parameters.Add(_index);
        return levelComponentData;
    }

    public override void WriteDataTo(LevelComponentData data)
    {
        base.WriteDataTo(data);
        // Reads parameter zero as the index.
        _index = (int)data.Parameters[0];
    }

    public int CompareTo(CarrotLevelStone other)
    {
        // Lower y sorts first, so sorting a list of stones ranks them from bottom to top.
        return transform.position.y.CompareTo(other.transform.position.y);
    }
}
