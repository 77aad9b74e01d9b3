/*
 * One level button in the level list, with three display modes. SetOpenState shows an unlocked
 * level with its collected carrots hidden. SetDisable shows a locked, non-clickable entry with all
 * carrots visible. PlayOpenAnim shows a level being unlocked by triggering the carrot animator and
 * saving the level number as already animated. While enabled, the button starts the level last set
 * by SetOpenState or PlayOpenAnim.
 */
using Garlalor.Utils;
using UnityEngine;
using UnityEngine.UI;

public class LevelEntry : MonoBehaviour
{
    [SerializeField]
    public System.Collections.Generic.List<Image> Carrots;

    [SerializeField]
    public Animator CarrotAnimator;

    [SerializeField]
    public Text LevelNumber;

    [SerializeField]
    public GameObject TittlePanel;

    [SerializeField]
    public Button BtnEnterLevel;

    private LevelItem _item;

    public void SetOpenState(LevelItem item)
    {
        _item = item;
        BtnEnterLevel.interactable = true;
        LevelNumber.text = LevelNumberFormate(item.LevelNumber);
        AnimatorHelper.SetParameter(CarrotAnimator, EntryAnimatorName.IsActive, true);
        for (int i = 0; i < Carrots.Count; i++)
        {
            // A carrot image is hidden once that carrot is collected. CarrotGetList needs at least
            // as many entries as Carrots.
            Carrots[i].gameObject.SetActive(!item.CarrotGetList[i]);
        }
		TittlePanel.SetActive(true);
    }

    public void SetDisable(int number){

        for (int i = 0; i < Carrots.Count; i++)
        {
            Carrots[i].gameObject.SetActive(true);
        }
        AnimatorHelper.SetParameter(CarrotAnimator, EntryAnimatorName.IsActive, false);
        BtnEnterLevel.interactable = false;
        LevelNumber.text = LevelNumberFormate(number);
        TittlePanel.SetActive(false);
    }

    public void PlayOpenAnim(LevelItem item)
    {
        for (int i = 0; i < Carrots.Count; i++)
        {
            Carrots[i].gameObject.SetActive(true);
        }

        _item = item;
        BtnEnterLevel.interactable = true;
        LevelNumber.text = LevelNumberFormate(item.LevelNumber);
        AnimatorHelper.SetParameter(CarrotAnimator,
            EntryAnimatorName.IsActive, true);
        AnimatorHelper.SetTrigger(CarrotAnimator, EntryAnimatorName.TriggerUp);
        PlayerDataStorage.SetDisplayAnimLevelNumber(item.LevelNumber);
        TittlePanel.SetActive(true);
    }

    /// <summary>
    /// Pads the number to three digits: 7 becomes "007" and 42 becomes "042", while 123 and 1000
    /// stay as they are.
    /// </summary>
    public static string LevelNumberFormate(int number)
    {
        string numberStr = number.ToString();
        if (numberStr.Length == 2)
        {
            return "0" + numberStr;
        }

        if (numberStr.Length == 1)
        {
            return "00" + numberStr;
        }

        return numberStr;
    }


    private void OnEnable()
    {
        BtnEnterLevel.onClick.AddListener(EnterLevel);
    }

    private void OnDisable()
    {
        // RemoveAllListeners also drops listeners added elsewhere, not just EnterLevel.
        BtnEnterLevel.onClick.RemoveAllListeners();
    }

    private void EnterLevel()
    {
        App.Instance.StartLevel(_item.LevelNumber);
    }
}
