/*
 * Loads level files stored as TextAssets under Resources/LevelFiles, each named by its level
 * number. LoadLevel clears the map's old components, resolves the current level's path, parses the
 * file's bytes into MapData and installs it. LoadMapData does the same parse without touching a
 * map.
 */
using UnityEngine;
using System;

public static class LevelLoader
{
    public const string LevelFileResourcesPath = "LevelFiles/";

    public static TextAsset[] GetLevelFiles()
    {
        TextAsset[] files = Resources.LoadAll<TextAsset>(LevelFileResourcesPath);
        return files;
    }

    public static int CurrentMaxFileNameNumber()
    {
        // Stays -1 when no level files are found.
        int maxNumber = -1;
        TextAsset[] files = GetLevelFiles();

        for (int n = 0; n < files.Length; n++)
        {
            // File names must be plain integers, since int.Parse throws otherwise.
            int theNumber = int.Parse(files[n].name);

            if (theNumber > maxNumber)
            {
                maxNumber = theNumber;
            }
        }

        return maxNumber;
    }

    public static MapData LoadMapData(int levelNumber)
    {
        string path = GetLevelPath(levelNumber);
        return GetMapData(path);
    }

    public static void LoadLevel(this Map map)
    {
        map.ClearOldComponent();
        string path = GetLevelPath(map.CurrentLevel);
        MapData data = GetMapData(path);
        map.InstallDataToMap(data);
    }

    public static MapData GetMapData(string filePath)
    {
        TextAsset file = (TextAsset)Resources.Load(filePath, typeof(TextAsset));
        byte[] bytes = file.bytes;
        MapData data = new MapData();

        try
        {
            data.ParseFromBytes(bytes);
            return data;
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }

        return null;
    }

    public static string GetLevelPath(int levelNumber)
    {
        // Level 7 resolves to "LevelFiles/7"; Resources.Load takes the path without a file
        // extension.
        string path = String.Format(LevelFileResourcesPath + "{0}", levelNumber);
        return path;
    }
}
