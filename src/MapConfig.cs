/*
 * Keeps the sorted list of levels found by LevelLoader, built once when the asset is enabled. It
 * serves that list whole, by level number, or in pages of twelve.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MapConfig : ScriptableSingleton<MapConfig>
{
    private List<LevelItem> Items { get; set; }

    public int LastLevel
    {
        get { return Items[Items.Count - 1].LevelNumber; }
    }

    public LevelItem GetLevelItemByNumber(int levelNumber)
    {
        // Assumes level numbers start at 1 with no gaps after sorting, so level 1 is at index 0.
        return Items[levelNumber - 1];
    }

    public List<LevelItem> GetlevelItems()
    {
        return Items;
    }

    public List<LevelItem> GetLevelItems(int pageNumber)
    {
        List<LevelItem> list = new List<LevelItem>();
        var count = 12;
        // Page 1 starts at index 0 and page 2 at index 12; the loop stops after twelve items or at
        // the end of the list.
        for (var i = (pageNumber - 1) * 12; i < Items.Count; i++)
        {
            list.Add(Items[i]);
            count--;
            if (count <= 0) break;
        }

        return list;
    }

    public bool HaveNextPage(int pageNumber)
    {
        // With 25 levels, page 2 ends at index 23, and 25 > 24 means page 3 exists.
        return Items.Count > pageNumber * 12;
    }

    public bool HavePrePage(int pageNumber)
    {
        return pageNumber - 1 > 0;
    }

    private void OnEnable()
    {
        if (Items == null) InitItems();
    }

    private void InitItems()
    {
        var files = LevelLoader.GetLevelFiles();
        Items = new List<LevelItem>();
        for (int i = 0; i < files.Length; i++)
        {
            var item = new LevelItem(files[i]);
            Items.Add(item);
        }

        Items.Sort();
    }
}
