/*
 * Describes one level file for listing: its number parsed from the asset name, the name itself,
 * and three flags for which carrots the player owns, read from PlayerDataStorage. Items sort by
 * level number.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelItem : IComparable<LevelItem>
{
	public LevelItem(TextAsset levelFile)
	{
		string name = levelFile.name;
		LevelNumber = GetLevelNumber(name);
		LevelFileName = name;
		CarrotGetList = new List<bool>();
		for (int i = 0; i < 3; i++)
		{
			CarrotGetList.Add(PlayerDataStorage.GetIsLevelCarrotOwn(LevelNumber, i));
		}
	}

	public int LevelNumber{get;set;}
	public List<bool> CarrotGetList{get;private set;}
	public string LevelFileName{get;set;}

	public int GetLevelNumber(string fileName)
	{
		// int.Parse throws on a name that is not a plain integer; for example, "12" works but
		// "12a" does not.
		return int.Parse(fileName);
	}

	public int CompareTo(LevelItem other)
	{
		return LevelNumber.CompareTo(other.LevelNumber);
	}
}
