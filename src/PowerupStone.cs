/*
 * A pickup that grants save hearts. Its collider stays off for _delayOpenCollider seconds after
 * each enable. When touched, it adds _count to the game's save heart count, shows a pooled hint
 * with that number, plays its sound, and hides itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PowerupStone : RabbitTriggerable
{
    [SerializeField]
    private Collider2D _collider;

    [SerializeField]
    private AudioClip _clip;

    [SerializeField]
    private float _delayOpenCollider = 0.8f;

    [SerializeField]
    private int _count = 1;

    private void OnEnable()
    {
        _collider.enabled = false;
        StartCoroutine(DelayOpen());
    }

    protected override void OnTriggerRabbit(Rabbit rabbit)
    {
        HandleSaveHeart(rabbit);
        MonoSingleton<AudioManager>.Instance.PlaySoundEffect(_clip);
        gameObject.SetActive(false);
    }

    private void HandleSaveHeart(Rabbit rabbit)
    {
        rabbit.InGame.Model.GetSaveHeartCount += _count;
        var hint = MonoSingleton<PoolManager>.Instance.CreateObject(AddHeartHint.PoolID, 1f)
            .GetComponent<AddHeartHint>();
        hint.ShowHint(_count);
        hint.transform.position = transform.position;
    }

    private IEnumerator DelayOpen()
    {
        yield return Yielders.Get(_delayOpenCollider);
        _collider.enabled = true;
    }
}
