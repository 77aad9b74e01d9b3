/*
 * Rabbit shop carousel. An index into RabbitConfig.Instance.All selects a rabbit, the arrow
 * buttons move it with wrap-around, and the entries are filled from GetThreeData around it. Moving
 * or buying equips the selected rabbit whenever storage shows it is owned, so browsing switches
 * the rabbit in use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RabbitPurchasePanel : MonoBehaviour
{
    [SerializeField]
    private List<RabbitEntry> _listEntry = null;

    [SerializeField]
    private Button _btnLeft = null;

    [SerializeField]
    private Button _btnRight = null;

    [SerializeField]
    private Button _btnPurchase = null;

    private int _currentDataIndex;

    private void Awake()
    {
        // Starts on the rabbit currently in use. It is set only in Awake, so the position is kept
        // when the panel is disabled and re-enabled.
        _currentDataIndex = RabbitConfig.Instance.GetIndex(App.Instance.Model.CurrentRabbit.RabbitID);
    }

    private void OnEnable()
    {
        Refresh();
        _btnLeft.onClick.AddListener(SwipLeft);
        _btnRight.onClick.AddListener(SwipRight);
        _btnPurchase.onClick.AddListener(PurchaseRabbit);
    }

    private void OnDisable()
    {
        _btnLeft.onClick.RemoveListener(SwipLeft);
        _btnRight.onClick.RemoveListener(SwipRight);
        _btnPurchase.onClick.RemoveListener(PurchaseRabbit);
    }

    private void PurchaseRabbit()
    {
        RabbitData data = RabbitConfig.Instance.All[_currentDataIndex];
        // Only coin-priced rabbits are bought here. For other price types the click only tries to
        // equip.
        if (data.PriceType == PriceType.Coin)
        {
            if(App.Instance.Model.GoldCoinCount >= data.Price)
            {
                App.Instance.Model.PurchaseRabbit(data);
            }
            else
            {
                FloatWindow.Instance.Show("您的金币不足.");
            }
        }
        TryEquipRabbit();
        Refresh();
    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    private void Refresh()
    {
        List<RabbitData> entries = RabbitConfig.Instance.GetThreeData(_currentDataIndex);

        for (int i = 0; i < _listEntry.Count; i++)
        {
            // GetThreeData must return at least as many rabbits as there are entries.
            _listEntry[i].SetData(entries[i]);
        }
    }

    /// <summary>
    /// 尝试装备兔子
    /// </summary>
    private void TryEquipRabbit()
    {
        RabbitData data = RabbitConfig.Instance.All[_currentDataIndex];
        if (PlayerDataStorage.GetRabbitOwn(data.RabbitID))
        {
            App.Instance.Model.ChangeUseRabbit(data);
        }
    }

    private void SwipLeft()
    {
        _currentDataIndex--;
        // Wraps around, so stepping left from index 0 goes to the last rabbit.
        if (_currentDataIndex == -1)
        {
            _currentDataIndex = RabbitConfig.Instance.All.Count - 1;
        }
        Refresh();

        TryEquipRabbit();
    }

    private void SwipRight()
    {
        _currentDataIndex++;
        // Stepping right past the last rabbit wraps to index 0.
        if (_currentDataIndex == RabbitConfig.Instance.All.Count)
        {
            _currentDataIndex = 0;
        }
        Refresh();

        TryEquipRabbit();
    }
}
