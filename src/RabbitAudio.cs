/*
 * Plays the rabbit's sound effects by subscribing handlers to events on the rabbit model and the
 * in-game model while enabled. Each handler sends one clip to AudioManager.Instance. PlayDeadAudio
 * is the only sound started by a direct call rather than an event.
 */
using Garlalor;
using UnityEngine;
using UnityEngine.Serialization;

public class RabbitAudio : ElementBehavior<Rabbit>
{
    [SerializeField] private AudioClip _getItem;
    [SerializeField] private AudioClip _jumpClip;
    [SerializeField] private AudioClip _dead;
    [SerializeField] private AudioClip _fallingDown;
    [SerializeField] private AudioClip _getCarrot;
    [SerializeField] private AudioClip _getMooncake;

    public void PlayDeadAudio()
    {
        AudioManager.Instance.PlayPointSound(_dead, 2f);
    }

    /// <summary>
    /// Each subscription here has a matching removal in OnDisable. Because of that, a deactivated
    /// component stays silent, and enabling it again does not stack duplicate handlers.
    /// </summary>
    private void OnEnable()
    {
        Context.Model.OnJumpStart += OnJumpStart;
        Context.InGame.Model.OnGetCarrot += GetCarrot;
        Context.InGame.Model.OnGetMooncakeCountChange += GetMooncake;
        Context.Model.OnKeyCountChange += OnKeyCountChange;
        Context.InGame.Model.OnGoldCoinChange += GoldCoinChange;
    }

    private void OnDisable()
    {
        Context.Model.OnJumpStart -= OnJumpStart;
        Context.InGame.Model.OnGetCarrot -= GetCarrot;
        Context.InGame.Model.OnGetMooncakeCountChange -= GetMooncake;
        Context.Model.OnKeyCountChange -= OnKeyCountChange;
        Context.InGame.Model.OnGoldCoinChange -= GoldCoinChange;
    }

    /// <summary>
    /// Gold coin and key changes share the _getItem clip. The count argument is ignored, so any
    /// change plays the sound; for KeyCount that includes Reset setting it back to 0.
    /// </summary>
    private void GoldCoinChange(int count)
    {
        AudioManager.Instance.PlayPointSound(_getItem, 2f);
    }

    private void OnKeyCountChange(int count)
    {
        AudioManager.Instance.PlayPointSound(_getItem, 2f);
    }

    private void GetMooncake(int obj)
    {
        AudioManager.Instance.PlayPointSound(_getMooncake, 2f);
    }

    private void GetCarrot(int obj)
    {
        AudioManager.Instance.PlayPointSound(_getCarrot, 2f);
    }

    private void OnJumpStart()
    {
        AudioManager.Instance.PlaySoundEffect(this._jumpClip);
    }
}
