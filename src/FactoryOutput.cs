/*
 * Reads and writes level maps as .bytes files in Unity's persistent data folder. GetCurrentMapData
 * parses the file at the factory's current edit path, and SaveCurrentToFile writes the live map
 * back to it. GetAllFileNames lists the full paths sorted by file number. SaveLevelMapToFactory
 * copies each configured level into a new numbered file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Garlalor;
using UnityEngine;
using Prime31;
public class FactoryOutput : ElementBehavior<LevelFactory>, IObjectInspectable
{
    public static string FilePath { get { return Application.persistentDataPath; } }

    public void SaveLevelMapToFactory()
    {
        List<LevelItem> levelItems = MapConfig.Instance.GetlevelItems();
        for (int i = 0; i < levelItems.Count; i++)
        {
            // Each write creates its file before the next name is chosen. With 3 files present,
            // the levels become 4.bytes, 5.bytes and so on.
            SaveMapDataToFile(GetNewFileName(), LevelLoader.LoadMapData(levelItems[i].LevelNumber));
        }
    }

    public MapData GetCurrentMapData()
    {
        string path = Context.CurrentEditLevelPath;
        // OpenOrCreate creates a missing path as an empty file, which is then reported as no data.
        FileStream stream = new FileStream(path, FileMode.OpenOrCreate);
        Byte[] fileBytes = new Byte[stream.Length];
        stream.Read(fileBytes, 0, fileBytes.Length);
        stream.Close();

        if (fileBytes.Length == 0)
            return null;

        MapData data = new MapData();
        try
        {
            data.ParseFromBytes(fileBytes);
            return data;
        }
        catch (Exception ex)
        {
            // A parse error is logged and also returns null, the same as an empty file.
            Debug.LogError(ex.ToString());
        }
        return null;
    }

    public List<string> GetAllFileNames()
    {
        List<string> fileNames = new List<string>();
        // Returns full paths, not bare names.
        string[] files = Directory.GetFiles(FilePath, "*.bytes");
        fileNames.AddRange(files);
        // The sorter runs int.Parse on each name, so a .bytes file with a non-numeric name makes
        // the sort throw.
        fileNames.Sort(new FileNameStringSorter());
        return fileNames;
    }

    [MakeButton]
    public void SaveCurrentToFile()
    {
        SaveMapDataToFile(Context.CurrentEditLevelPath, Context.Map.ParseToMapData());
    }

    private void SaveMapDataToFile(string filePath, MapData mapData)
    {
        Debug.Log(filePath);

        // FileMode.Create truncates an existing file, so saving overwrites it.
        FileStream stream = new FileStream(filePath, FileMode.Create);

        Byte[] bytes = mapData.ConvertToBytes();
        stream.Write(bytes, 0, bytes.Length);
        stream.Close();
    }

    /// <summary>
    /// The next name is the file count plus one; with 3 files it gives "4.bytes". A number already
    /// taken, after an earlier file was deleted, is passed over.
    /// </summary>
    public string GetNewFileName()
    {
        string[] files = Directory.GetFiles(FilePath, "*.bytes");
        int number = files.Length + 1;
        while (File.Exists(FilePath + "/" + number + ".bytes"))
        {
            number++;
        }
        return FilePath + "/" + number + ".bytes"; ;
    }
}

/// <summary>
/// Orders paths by the integer between the last '/' or '\' and the last '.', for example
/// ".../10.bytes" sorts after ".../9.bytes".
/// </summary>
public class FileNameStringSorter : IComparer<string>
{
    public int Compare(string x, string y)
    {
        int xStrat = x.LastIndexOfAny(new[] { '/', '\\' }) + 1;
        // The length runs from the name's start up to the last dot. For "/a/12.bytes", the start
        // is 3 and the dot is at 5, which gives "12".
        int xFileNumber = int.Parse(x.Substring(xStrat, x.LastIndexOf('.') - xStrat));

        int yStrat = y.LastIndexOfAny(new[] { '/', '\\' }) + 1;
        int yFileNumber = int.Parse(y.Substring(yStrat, y.LastIndexOf('.') - yStrat));

        return xFileNumber.CompareTo(yFileNumber);
    }
}
