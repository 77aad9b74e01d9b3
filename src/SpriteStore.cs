/*
 * Sprite list held in an asset and looked up by name; the first match wins, and no match gives
 * null.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpriteStore : ScriptableSingleton<SpriteStore>
{
    [SerializeField]
    private List<Sprite> _sprites = new List<Sprite>();

    public Sprite GetSpriteByName(string name)
    {
        return _sprites.Find(s => s.name == name);
    }
}
