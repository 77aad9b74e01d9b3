/*
 * Serializable description of one rabbit: its ID, animator controller, English and Chinese names,
 * price and price type, default flag and icon.
 */
using System;
using Prime31;
using UnityEngine;
using UnityEngine.Serialization;

[Serializable]
public class RabbitData
{
    public int RabbitID;
    public RuntimeAnimatorController Controller;

    /// <summary>
    /// FormerlySerializedAs loads data that was serialized under a field called Name into NameEn.
    /// </summary>
    [FormerlySerializedAs("Name")]
    public string NameEn;

    public string NameCH;

    public int Price;
    public PriceType PriceType;
    public bool IsDefault;
    public Sprite Icon;

    /// <summary>
    /// Any language other than Chinese gets the English name.
    /// </summary>
    public string GetName(LanguageType type)
    {
        return type == LanguageType.Chinese ? NameCH : NameEn;
    }
}
