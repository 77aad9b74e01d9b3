/*
 * Toggles background music from a UI button and shows one of two images for the current state. On
 * enable it copies AudioManager's IsOpen into DefaultBool and subscribes the click handler. Each
 * click flips that flag, writes it back, continues or stops the BGM, and then swaps which image is
 * active.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ButtonSoundSwitcher : MonoBehaviour
{
    [SerializeField]
    private Button _btn;
    [SerializeField]
    private Image _default;
    [SerializeField]
    private Image _pressed;
    public bool DefaultBool = true;

    public ButtonSoundSwitcher()
    {
    }
    
    private void SetButtonState(bool isOn)
    {
        this.DefaultBool = isOn;
        Refresh();
    }

    void OnEnable()
    {
        SetButtonState(MonoSingleton<AudioManager>.Instance.IsOpen);
        this._btn.onClick.AddListener(BtnClick);
    }
    void OnDisable()
    {
        this._btn.onClick.RemoveListener(BtnClick);
    }

    void BtnClick()
    {
        this.DefaultBool = !this.DefaultBool;
        MonoSingleton<AudioManager>.Instance.IsOpen = this.DefaultBool;
        if (MonoSingleton<AudioManager>.Instance.IsOpen)
        {
            MonoSingleton<AudioManager>.Instance.ContinueBGM();
        }
        else
        {
            MonoSingleton<AudioManager>.Instance.StopBGM();
        }
        Refresh();
    }

    void Refresh()
    {
       
        // Exactly one image is visible: _default while sound is on, and _pressed while it is off.
        this._default.gameObject.SetActive(this.DefaultBool);
        this._pressed.gameObject.SetActive(!this.DefaultBool);
    }
}
