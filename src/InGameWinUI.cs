/*
 * Win screen with next-level, return-home and restart buttons and an animated carrot total. On
 * enable, the total shows App's SumCarrot minus the carrots still pending. After 0.1 s the end
 * stage plays with this level's carrot flags. After another second, the pending count drops by one
 * every 0.1 s, so the text counts up to SumCarrot. On the last level, Next plays the chapter
 * ending and then exits.
 */
using System.Collections;
using System.Collections.Generic;
using Garlalor.Utils;
using Prime31;
using UnityEngine;
using UnityEngine.UI;

public class InGameWinUI : ElementUI<InGame>, IObjectInspectable
{
    [SerializeField]
    private Button _btnNextLevel;
    
    [SerializeField]
    private Button _btnReturnHome;

    [SerializeField]
    private Button _btnRestart;

    [SerializeField]
    private EndGameStage _stage;

    [SerializeField]
    private Text _sumCarrotText;
    

    private void OnEnable()
    {
        _sumCarrotText.text =  (Singleton<App>.Instance.Model.SumCarrot - Context.Model.NeedDisplayCarrotCount).ToString();
        _btnNextLevel.onClick.AddListener(ChangeNextLevel);
        _btnReturnHome.onClick.AddListener(ReturnHome);
        _btnRestart.onClick.AddListener(Restart);
        StartCoroutine(DelayAnim());
    }

    private void OnDisable()
    {
        _btnNextLevel.onClick.RemoveAllListeners();
        _btnReturnHome.onClick.RemoveAllListeners();
        _btnRestart.onClick.RemoveListener(Restart);
    }

    private void Restart()
    {
        Context.RestartGame();
    }

    private IEnumerator DelayAnim()
    {
        yield return Yielders.Get(0.1f);
        _stage.PlayStageAnim(Context.Model.CarrotOwnList, Context.Model.CurrentMap.CurrentLevel);
        yield return Yielders.Get(1);
        // Example: with SumCarrot 10 and 3 pending, the text reads 7, then 8, 9 and finally 10,
        // when the loop stops.
        while (Context.Model.NeedDisplayCarrotCount > 0)
        {
            yield return Yielders.Get(0.1f);
            Context.Model.NeedDisplayCarrotCount--;
            _sumCarrotText.text =  (Singleton<App>.Instance.Model.SumCarrot - Context.Model.NeedDisplayCarrotCount).ToString();
        }
    }

    private void ReturnHome()
    {
        Singleton<App>.Instance.Model.InToHomeAction = IntoHomeAction.LevelSelect;
        Context.ExitInGame();
    }

    private void ChangeNextLevel()
    {
        if (Singleton<App>.Instance.Model.IsLastLevel)
        {
            EndGameChapter.Get().Play(()=> { Context.ExitInGame(); });   
        }
        else
        {
            Context.ChangeNextLevel();
        }
    }
}
