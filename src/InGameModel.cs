/*
 * Per-attempt data for the level in play: three carrot flags, gold and save-heart counts, and how
 * many carrots are newly shown on the win screen. GoldCoinCount and GetSaveHeartCount raise their
 * events only when the value changes, and GetCarrot raises OnGetCarrot with the index. Reset
 * zeroes the counters and refills the list with three false flags.
 */
using System.Collections.Generic;
using Garlalor;

/// <summary>
/// 游戏模型数据
/// </summary>
public class InGameModel : ElementModel
{
    /// <summary>当前地图数据</summary>
    public Map CurrentMap { get; set; }

    /// <summary>胡萝卜拥有记录</summary>
    public List<bool> CarrotOwnList
    {
        get;
        set;
    }

    /// <summary>需要显示的胡萝卜数量</summary>
    public int NeedDisplayCarrotCount { get; set; }

    /// <summary>拥有的胡萝卜数</summary>
    public int OwnCarrotCount
    {
        // Counts the true flags; for example [true, false, true] gives 2.
        get
        {
            int count = 0;

            for (int i = 0; i < CarrotOwnList.Count; i++)
            {
                if (CarrotOwnList[i])
                {
                    count++;
                }
            }

            return count;
        }
    }
    private int _getCollectionID;

    /// <summary>获得的存心数</summary>
    private int _getSaveHeartCount;

    /// <summary>金币数量</summary>
    private int _goldCoinCount;

    #region C# event

    /// <summary>改变拥有胡萝卜</summary>
    public System.Action<int> OnGetCarrot = (c) => { };

    /// <summary>改变获得萝卜内存心数量</summary>
    public System.Action<int> OnGetMooncakeCountChange = (c) => { };

    /// <summary>金币变化</summary>
    public System.Action<int> OnGoldCoinChange = (c) => { };

    #endregion

    public InGameModel()
    {
        // The list must exist before Reset, which clears and refills it.
        CarrotOwnList = new List<bool>();
        Reset();
    }

    public int GoldCoinCount
    {
        get
        {
            return _goldCoinCount;
        }
        set
        {
            // Assigning the current value raises no event, so adding 0 gold is silent.
            if (_goldCoinCount != value)
            {
                _goldCoinCount = value;
                OnGoldCoinChange(value);
            }
        }
    }

    /// <summary>
    /// 胡萝卜是否全部获取
    /// </summary>
    public bool IsPrefectPassLevel
    {
        get
        {
            // A perfect pass needs all three flags set, matching the three flags that Reset
            // creates.
            return OwnCarrotCount == 3;
        }
    }

    /// <summary>
    /// 增加金币
    /// </summary>
    public void AddGoldCoin(int addValue)
    {
        GoldCoinCount += addValue;
    }

    /// <summary>
    /// 获取一个萝卜
    /// </summary>
    public void GetCarrot(int index)
    {
        // Indexes at or beyond the list length are ignored and raise no event.
        if (index < CarrotOwnList.Count)
        {
            CarrotOwnList[index] = true;
            OnGetCarrot(index);
        }
    }

    public int GetSaveHeartCount
    {
        get { return _getSaveHeartCount; }
        set
        {
            if (_getSaveHeartCount != value)
            {
                _getSaveHeartCount = value;
                OnGetMooncakeCountChange(value);
            }
        }
    }

    public override void Reset()
    {
        NeedDisplayCarrotCount = 0;
        // These go through the properties, so listeners get a change event whenever an old value
        // was not zero.
        GoldCoinCount = 0;
        GetSaveHeartCount = 0;
        CarrotOwnList.Clear();
        CarrotOwnList.Add(false);
        CarrotOwnList.Add(false);
        CarrotOwnList.Add(false);
    }
}
