/*
 * In-game HUD showing the level number, the level and owned coin counts, collected carrots and
 * held keys. Refresh runs on enable and through Reset. It sets the texts from the App and InGame
 * models, hides every carrot icon and shows one key icon per held key. While enabled, it
 * subscribes to carrot, key-count and coin events to update single parts. The exit button sets the
 * home destination to HomeScreen before leaving the game.
 */
using System.Collections.Generic;
using Garlalor.Utils;
using UnityEngine;
using UnityEngine.UI;

public class InGamePlayingUI : ElementUI<InGame>
{
    [SerializeField] private Button _exitGame;
    [SerializeField] private Text _levelNumberText;
    [SerializeField] private Text _goldCoinText;
    [SerializeField] private Text _ownCoinText;
    [SerializeField] private List<Image> _carrots;
    [SerializeField] private List<Image> _keys;

    public InGamePlayingUI()
    {
    }

    public void Reset()
    {
        Refresh();
    }
    
    private void OnEnable()
    {
        Refresh();
        _exitGame.onClick.AddListener(ExitGame);
        Context.Model.OnGetCarrot += GetCarrot;
        Context.Rabbit.Model.OnKeyCountChange += KeyCountChange;
        Context.Model.OnGoldCoinChange += GoldCoinChange;
    }

    private void OnDisable()
    {
        _exitGame.onClick.RemoveAllListeners();
        Context.Model.OnGetCarrot -= GetCarrot;
        Context.Rabbit.Model.OnKeyCountChange -= KeyCountChange;
        Context.Model.OnGoldCoinChange -= GoldCoinChange;
    }

    private void GoldCoinChange(int count)
    {
        _goldCoinText.text = count.ToString();
    }

    private void KeyCountChange(int count)
    {
        for (int i = 0; i < _keys.Count; i++)
        {
            // Shows the first count icons: with count 2 and three icons, indices 0 and 1 are shown
            // and index 2 is hidden.
            _keys[i].gameObject.SetActive(i < count);
        }
    }

    private void GetCarrot(int index)
    {
        // index must be within _carrots. Each event reveals one icon, and it stays visible until
        // the next Refresh.
        _carrots[index].gameObject.SetActive(true);
    }

    private void Refresh()
    {
        _ownCoinText.gameObject.SetActive(true);
        _goldCoinText.gameObject.SetActive(true);
        _levelNumberText.gameObject.SetActive(true);

        _ownCoinText.text = Singleton<App>.Instance.Model.GoldCoinCount.ToString();
        _goldCoinText.text = Context.Model.GoldCoinCount.ToString();
        _levelNumberText.text = Singleton<App>.Instance.Model.EnterLevelNumber.ToString();

        for (int i = 0; i < _carrots.Count; i++)
        {
            _carrots[i].gameObject.SetActive(false);
        }
        
        for (int i = 0; i < _keys.Count; i++)
        {
            _keys[i].gameObject.SetActive(i < Context.Rabbit.Model.KeyCount);
        }
    }

    private void ExitGame()
    {
        Singleton<App>.Instance.Model.InToHomeAction = IntoHomeAction.HomeScreen;
        Context.ExitInGame();
    }
}
