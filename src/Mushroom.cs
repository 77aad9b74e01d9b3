/*
 * A bounce pad for the rabbit. A landing from above tells the rabbit it hit a mushroom, plays the
 * bounce animation, and steps the level down by one, with the sprite following. At level value 0
 * the mushroom hides, and a job brings it back after _spawnWaitTime through Reset at DefaultLevel.
 * DefaultLevel is the only value it saves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Mushroom : LevelComponentBase
{
    [SerializeField]
    public SpriteRenderer MushroomSprite;

    [SerializeField]
    public MushroomLevel DefaultLevel = MushroomLevel.Level4;

    [SerializeField]
    private Animator _animator;

    [SerializeField]
    private float _spawnWaitTime = 1.5f;

    private Dictionary<MushroomLevel, Sprite> _levelToSprite;

    private MushroomLevel _currentLevel;

    public override void Reset()
    {
        gameObject.SetActive(true);
        _currentLevel = DefaultLevel;
        UpdateSprite();
    }

    public override LevelComponentData ParseToData()
    {
        var data = base.ParseToData();
        // Saved as the first parameter; WriteDataTo reads it back from index 0, so saved data must
        // contain it.
        data.Parameters.Add((int) DefaultLevel);
        return data;
    }

    public override void WriteDataTo(LevelComponentData data)
    {
        base.WriteDataTo(data);
        this.DefaultLevel = (MushroomLevel) data.Parameters[0];
    }

    private void Start()
    {
        _currentLevel = DefaultLevel;
        UpdateSprite();
    }

    protected override void OnTriggerRabbit(Rabbit rabbit)
    {
        if (IsJumpInto(rabbit))
        {
            rabbit.TouchJumpMushroom(this);
            _animator.SetTrigger("TriggerBiu");
            // Lowers the enum's numeric value by one; UpdateSprite treats 0 as used up.
            _currentLevel--;
            UpdateSprite();
        }
    }

    private bool IsJumpInto(Rabbit rabbit)
    {
        // Counts as a landing when the rabbit is less than half a unit below the mushroom. For
        // example, a mushroom at y 2 and a rabbit at 1.6 give 2.1 > 2, which is true.
        return rabbit.Transform.position.y + 0.5f > transform.position.y;
    }

    private void UpdateSprite()
    {
        if (_currentLevel == 0)
        {
            gameObject.SetActive(false);
            // Started through Job because this object is now inactive and cannot start its own
            // coroutines.
            Job.Make(Spawn());
        }
        else
        {
            // Only Level1 to Level4 have entries, so any other nonzero value throws here.
            MushroomSprite.sprite = LevelToSprite[_currentLevel];
        }
    }

    private void InitDic()
    {
        _levelToSprite = new Dictionary<MushroomLevel, Sprite>();
        _levelToSprite.Add(MushroomLevel.Level1, ScriptableSingleton<SpriteStore>.Instance.GetSpriteByName("Mushroom_01"));
        _levelToSprite.Add(MushroomLevel.Level2, ScriptableSingleton<SpriteStore>.Instance.GetSpriteByName("Mushroom_02"));
        _levelToSprite.Add(MushroomLevel.Level3, ScriptableSingleton<SpriteStore>.Instance.GetSpriteByName("Mushroom_03"));
        _levelToSprite.Add(MushroomLevel.Level4, ScriptableSingleton<SpriteStore>.Instance.GetSpriteByName("Mushroom_04"));
    }

    /// <summary>
    /// Built on first use, so the sprite store is queried only when a sprite is needed.
    /// </summary>
    private Dictionary<MushroomLevel, Sprite> LevelToSprite
    {
        get
        {
            if (_levelToSprite == null)
            {
                InitDic();
            }

            return _levelToSprite;
        }
    }

    private IEnumerator Spawn()
    {
        yield return Yielders.Get(_spawnWaitTime);
        Reset();
    }
    
}
