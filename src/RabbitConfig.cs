/*
 * A singleton asset that holds the list of every rabbit entry and answers lookups over it by
 * linear scan. It can return the default entry, an entry or its index by ID, or a three-entry
 * window around an index that wraps at both ends. Marking a rabbit as owned is passed straight to
 * PlayerDataStorage.
 */
using System.Collections.Generic;
using Prime31;
using UnityEngine;

public class RabbitConfig : ScriptableSingleton<RabbitConfig>
{
    public List<RabbitData> All;

    /// <summary>
    /// Returns the first entry with IsDefault set, or null if no entry has it.
    /// </summary>
    public RabbitData DefaultRabbit
    {
        get
        {
            for (var i = 0; i < All.Count; i++)
            {
                if (All[i].IsDefault)
                {
                    return All[i];
                }
            }

            return null;
        }
    }

    public RabbitData GetDataByID(int id)
    {
        for (var i = 0; i < All.Count; i++)
        {
            if (All[i].RabbitID == id)
            {
                return All[i];
            }
        }

        return null;
    }

    public void SetRabbitOwn(int id)
    {
        PlayerDataStorage.SetRabbitOwn(id);
    }

    /// <summary>
    /// Returns the position in All of the first entry with this ID, or -1 if none matches. That
    /// position is the index that GetThreeData expects.
    /// </summary>
    public int GetIndex(int id)
    {
        for (var i = 0; i < All.Count; i++)
        {
            if (All[i].RabbitID == id)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Returns the previous, current and next entries, wrapping at both ends. With 5 entries, index
    /// 0 gives entries 4, 0, 1 and index 4 gives 3, 4, 0.
    /// </summary>
    public List<RabbitData> GetThreeData(int index)
    {
        var three = new List<RabbitData>();
        if (index == 0)
        {
            three.Add(All[All.Count - 1]);
            three.Add(All[index]);
            three.Add(All[index + 1]);
        }
        else if (index == All.Count - 1)
        {
            three.Add(All[index - 1]);
            three.Add(All[index]);
            three.Add(All[0]);
        }
        else
        {
            three.Add(All[index - 1]);
            three.Add(All[index]);
            three.Add(All[index + 1]);
        }

        return three;
    }
}
