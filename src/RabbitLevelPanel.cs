/*
 * Level-select panel on the home scene. It shows one page of level entries from MapConfig, lets
 * the player page back and forth, and shows the save-heart and carrot totals. The page is read
 * from storage on enable and written back on every change, so it also opens on the page the win
 * handling stored. Each entry gets an unlock animation, an open state or a locked state, depending
 * on the highest passed level.
 */
using System.Collections.Generic;
using Obberel;
using UnityEngine;
using UnityEngine.UI;

public class RabbitLevelPanel : ElementUI<Home>
{
    #region Page One

    [SerializeField]
    private List<LevelEntry> _entryListOne = null;

    [SerializeField]
    private Button _nextPage = null;
    
    [SerializeField]
    private Button _prePage = null;

    [SerializeField]
    private Button _btnReturnHome = null;

    #endregion

    [SerializeField]
    private Text _saveHeartCountText = null;

    [SerializeField]
    private Text _sumCarrotCountText = null;

    [SerializeField]
    private Text _fromLevelNumberText = null;

    [SerializeField]
    private Text _toLevelNumberText = null;

    /// <summary>
    /// Page index shared with MapConfig and PlayerDataStorage. The arrow buttons show only when
    /// MapConfig reports a neighbouring page, which is what keeps this in range.
    /// </summary>
    private int _currentPage;

    private void OnEnable()
    {
        Refresh();
        _nextPage.onClick.AddListener(NextPage);
        _prePage.onClick.AddListener(PrePage);

        //在线变化添加绑定
        App.Instance.Model.OnOwnSaveHeartChange += OnOwnSaveHeartChange;
        _btnReturnHome.onClick.AddListener(ReturnHome);

        AppLogger.onSubStart(AppLoggerConst.Stage.LevelPanel);
    }

    private void OnDisable()
    {
        _nextPage.onClick.RemoveAllListeners();
        _prePage.onClick.RemoveAllListeners();
        App.Instance.Model.OnOwnSaveHeartChange -= OnOwnSaveHeartChange;
        _btnReturnHome.onClick.RemoveListener(ReturnHome);

        AppLogger.onSubEnd(AppLoggerConst.Stage.LevelPanel);
    }

    private void ReturnHome()
    {
        Deactivate();
        Context.GetView<HomeScreen>().Activate();
    }

    private void OnOwnSaveHeartChange(int value)
    {
        _saveHeartCountText.text = value + "";
    }

    private void PrePage()
    {
        _currentPage--;
        // Saving on every change makes the panel reopen on the same page.
        PlayerDataStorage.SetCurrentPage(_currentPage);
        SetPageData(_entryListOne, _currentPage);

        UpdateButtonState();
    }

    private void NextPage()
    {
        _currentPage++;
        PlayerDataStorage.SetCurrentPage(_currentPage);
        SetPageData(_entryListOne, _currentPage);

        UpdateButtonState();
    }

    private void Refresh()
    {
        _currentPage = PlayerDataStorage.GetCurrentPage();
        _saveHeartCountText.text = App.Instance.Model.MooncakeCount + "";
        _sumCarrotCountText.text = App.Instance.Model.SumCarrot + "";

        SetPageData(_entryListOne, _currentPage);

        UpdateButtonState();
    }

    private void UpdateButtonState()
    {
        _nextPage.gameObject.SetActive(MapConfig.Instance.HaveNextPage(_currentPage));
        _prePage.gameObject.SetActive(MapConfig.Instance.HavePrePage(_currentPage));
    }

    private void SetPageData(List<LevelEntry> entries, int page)
    {
        List<LevelItem> items = MapConfig.Instance.GetLevelItems(page);
        SetUnnecessaryEntryHide(items);
        int maxPassLevel = PlayerDataStorage.GetPassMaxLevelNumber();
        // The level to animate is the one after the stored animation level, and -1 marks that no
        // animation is due.
        int targetOpenAnimLevelNumber = NeedDisplayAnim() ? PlayerDataStorage.GetDisplayAnimLevelNumber() + 1 : -1;

        for (int i = 0; i < items.Count; i++)
        {
            // This test comes first because the animated level also lies within maxPassLevel + 1
            // and would otherwise just show as open.
            if (targetOpenAnimLevelNumber == items[i].LevelNumber)
            {
                entries[i].PlayOpenAnim(items[i]);
            }
            else if (items[i].LevelNumber <= maxPassLevel + 1)
            {
                entries[i].SetOpenState(items[i]);
            }
            else
            {
                entries[i].SetDisable(items[i].LevelNumber);
            }
        }

        // The page must have at least one item. The range label shows its first and last level
        // numbers.
        _fromLevelNumberText.text = LevelEntry.LevelNumberFormate(items[0].LevelNumber);
        _toLevelNumberText.text = LevelEntry.LevelNumberFormate(items[items.Count - 1].LevelNumber);
    }

    private bool NeedDisplayAnim()
    {
        int maxPassNumber = PlayerDataStorage.GetPassMaxLevelNumber();
        // An animation is due when the pass record equals the stored animation level and is not
        // MapConfig's last level. For example, record 7 with stored 7 animates level 8.
        return maxPassNumber == PlayerDataStorage.GetDisplayAnimLevelNumber() && maxPassNumber != MapConfig.Instance.LastLevel;
    }

    private void SetUnnecessaryEntryHide(List<LevelItem> items)
    {
        for (int i = 0; i < _entryListOne.Count; i++)
        {
            // Entries beyond the page's item count are hidden. SetPageData indexes entries by
            // item, so the list needs at least as many entries as a page has items.
            _entryListOne[i].gameObject.SetActive(i < items.Count);
        }
    }
}
