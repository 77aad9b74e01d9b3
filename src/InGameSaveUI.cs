/*
 * Death screen offering four ways on: spend a mooncake to continue, watch a reward video, restart,
 * or return to level select. On enable it wires the buttons, and Refresh reopens the lower panel
 * and shows the mooncake count and the stored death count. The close button hides only that panel.
 * A mooncake continue is refused with a floating message when the count is zero or less.
 */
using Garlalor.Utils;
using Velletec;
using UnityEngine;
using UnityEngine.UI;

public class InGameSaveUI : ElementUI<InGame>
{
    [SerializeField] private Button _btnUseMooncakeContinueGame;
    [SerializeField] private Button _btnRestartGame;
    [SerializeField] private Button _btnReturnHome;
    [SerializeField] private Button _btnWatchADContinue;
    [SerializeField] private GameObject _downPanel;
    [SerializeField] private Button _btnCloseDownPanel;
    [SerializeField] private Text _textMooncakeCount;
    [SerializeField] private Text _textDeadTime;

    public InGameSaveUI()
    {
    }

    private void OnEnable()
    {
        _btnUseMooncakeContinueGame.onClick.AddListener(ContinueGameUseMooncake);
        _btnReturnHome.onClick.AddListener(ReturnHome);
        _btnRestartGame.onClick.AddListener(RestartGame);
        _btnWatchADContinue.onClick.AddListener(WatchVideoContinueGame);
        _btnCloseDownPanel.onClick.AddListener(CloseDownPanel);
        Refresh();
    }

    private void OnDisable()
    {
        _btnUseMooncakeContinueGame.onClick.RemoveAllListeners();
        _btnReturnHome.onClick.RemoveListener(ReturnHome);
        _btnRestartGame.onClick.RemoveListener(RestartGame);
        _btnCloseDownPanel.onClick.RemoveListener(CloseDownPanel);
        _btnWatchADContinue.onClick.RemoveListener(WatchVideoContinueGame);
    }

    private void Refresh()
    {
        _downPanel.SetActive(true);
        _textMooncakeCount.text = Singleton<App>.Instance.Model.MooncakeCount.ToString();
        // This is the persisted total that InGameRabbitDeadState increments on every death.
        _textDeadTime.text = PlayerDataStorage.GetDeadTime().ToString();
    }

    private void CloseDownPanel()
    {
        _downPanel.SetActive(false);
    }

    private void WatchVideoContinueGame()
    {
        Lei31AdManager.Instance.ShowSaveRewardVideo();
    }

    private void RestartGame()
    {
        Context.RestartGame();
    }

    private void ReturnHome()
    {
        Singleton<App>.Instance.Model.InToHomeAction = IntoHomeAction.LevelSelect;
        Context.ExitInGame();
    }

    private void ContinueGameUseMooncake()
    {
        if (Singleton<App>.Instance.Model.MooncakeCount > 0)
        {
            // The revive is requested before the mooncake is taken off, so the continue logic
            // still sees the count from before the decrement.
            Context.SavingRabbitContinue();
            Singleton<App>.Instance.Model.MooncakeCount--;
            
            
        }
        else
        {
            FloatWindow.Instance.Show("没有足够的复活桃心！");
        }
    }
}
