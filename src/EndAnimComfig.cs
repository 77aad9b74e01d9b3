/*
 * Maps a level number to an integer parameter by searching configured level ranges.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class EndAnimData : IComparable<EndAnimData>
{
    public int Parameter;

    public Vector2 LevelNnumberRange;

    public int CompareTo(EndAnimData other)
    {
        return this.Parameter.CompareTo(other.Parameter);
    }
}


public class EndAnimComfig : ScriptableSingleton<EndAnimComfig>
{
    [SerializeField]
    public List<EndAnimData> All;

    public int GetParameter(int levelNumber)
    {
        // Sorting by Parameter means that, where ranges overlap, the smallest Parameter wins.
        All.Sort();
        for (int i = 0; i < All.Count; i++)
        {
            // The lower bound is exclusive and the upper inclusive: a range (0,5) matches levels 1
            // to 5. An unmatched level returns 1.
            if (All[i].LevelNnumberRange.x < levelNumber && levelNumber <= All[i].LevelNnumberRange.y)
            {
                return All[i].Parameter;
            }
        }
        return 1;
    }
}
