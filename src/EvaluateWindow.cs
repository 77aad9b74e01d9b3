/*
 * Singleton rating prompt. Show marks the prompt as displayed in PlayerDataStorage and opens the
 * panel. Both Yes and No only hide it, and CanShow always returns false. Button listeners are
 * attached on enable and cleared on disable.
 */
using UnityEngine;
using UnityEngine.UI;

public class EvaluateWindow : MonoSingleton<EvaluateWindow>
{
    [SerializeField]
    private GameObject _mainPanel;
    [SerializeField]
    private Button _btnYes;
    [SerializeField]
    private Button _btnNo;

    public static bool CanShow()
    {
        return false;
    }
    
    public void Show()
    {
        PlayerDataStorage.SetHasDisplayEvaluateWindow();
        _mainPanel.SetActive(true);
    }

    private void OnEnable()
    {
        _btnYes.onClick.AddListener(GotoEvaluate);
        _btnNo.onClick.AddListener(Hide);
    }

    private void OnDisable()
    {
        _btnYes.onClick.RemoveAllListeners();
        _btnNo.onClick.RemoveAllListeners();
    }

    private void Hide()
    {
        _mainPanel.SetActive(false);
    }

    private void GotoEvaluate()
    {
        Hide();
        
    }
}
