/*
 * Drives the map factory, the level editor, through its buttons and pointer commands, and checks
 * the numbered .bytes files it writes to persistentDataPath. Saving writes the current map; the
 * home list shows the files twelve to a page, ordered by number; opening an entry reads the file
 * back into pieces. New files take the next number, and empty or unreadable files open as a new
 * level. The helpers find the LevelFactory object anew on each use, build save paths from a
 * number, and check the state of a new level: one spawn point at the origin and no pieces.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class FactoryTests : GameTest
{
    private const string Entries = "LevelFactory/Home/Entries/";

    /// <summary>
    /// Looked up on each access, so it stays valid after the factory is left and entered again.
    /// </summary>
    private static LevelFactory Factory
    {
        get { return Object("LevelFactory").GetComponent<LevelFactory>(); }
    }

    private static string SavePath(int number)
    {
        // For example, 3 gives "<persistentDataPath>/3.bytes".
        return Application.persistentDataPath + "/" + number + ".bytes";
    }

    private static void EnterFactory()
    {
        Launch();
        Do("click Home/HomeScreen/BtnEnterMapFactory", "wait 1");
    }

    private static void AssertNewLevel()
    {
        Transform points = Factory.Map.SpawnPointParent;
        Assert.Equal(1, points.childCount);
        Assert.Equal(Vector3.zero, points.GetChild(0).localPosition);
        Assert.Empty(Factory.Map.GetComponentsInChildren<LevelComponentBase>());
    }

    [Fact]
    public void NewLevelIsEditedSavedListedAndReopenedWithItsPieces()
    {
        EnterFactory();
        // Entering editing creates file 1 for the new level; adding a normal floor and saving
        // writes it, and the list then shows only that entry.
        Do("click LevelFactory/Home/BtnEnterEditing", "click LevelFactory/EditingUI/BtnOpenPanel",
            "click LevelFactory/EditingUI/ComponentsPanel/NormalFloor", "click LevelFactory/EditingUI/BtnSave");
        Assert.True(File.Exists(SavePath(1)));
        Assert.Equal("1.bytes", TextOf(Entries + "Entry01/Name"));
        Assert.False(Object(Entries + "Entry02").activeSelf);

        // Reopened, the floor at 0,7.89 gets its editor box; it is dragged to cell 2,11, double-clicked,
        // lengthened to 6 and copied one unit up.
        Do("click " + Entries + "Entry01/BtnEnterEdit", "wait 1", "touch 540 960", "move 737 1230", "release",
            "wait 1", "touch 672 1165", "release", "touch 672 1165", "release",
            "slide LevelFactory/SettingPanel/ContextPanel/SliderLength 6",
            "click LevelFactory/SettingPanel/ContextPanel/BtnCopyComponent",
            "click LevelFactory/EditingUI/BtnSave", "click LevelFactory/Home/BtnExit", "wait 2");
        // Leaving the factory takes 2 s to get back to Home.
        Assert.Equal("Home", Scene);

        Do("click Home/HomeScreen/BtnEnterMapFactory", "wait 1", "click " + Entries + "Entry01/BtnEnterEdit");
        // ParseToMapData rebuilds the data from the reopened scene: the dragged floor and its copy
        // one unit above it.
        MapData data = Factory.Map.ParseToMapData();
        Assert.Equal(new[] { Vector3.zero }, data.SpawnPointDatas);
        Assert.Equal(2, data.LevelComponents.Count);
        Assert.Equal(new Vector3(2, 11, 0), data.LevelComponents[0].LocalPosition);
        Assert.Equal(new Vector3(2, 12, 0), data.LevelComponents[1].LocalPosition);
        // The length slider changed only the width; the height stays 0.5.
        Assert.All(data.LevelComponents, piece => Assert.Equal(new Vector2(6, 0.5f), piece.Size));
        Assert.Equal("", Errors.ToString());
    }

    [Fact]
    public void ListOrdersFilesByNumberTwelveAPage()
    {
        // GameTest only names the folder, so it has to be created before files go in; they are
        // written from 13 down to 1.
        Directory.CreateDirectory(Application.persistentDataPath);
        for (int i = 13; i >= 1; i--)
        {
            File.WriteAllBytes(SavePath(i), new byte[0]);
        }

        EnterFactory();
        // The order is numeric: 2.bytes is second and 12.bytes twelfth, where a plain string order
        // would put 10.bytes second.
        Assert.Equal("2.bytes", TextOf(Entries + "Entry02/Name"));
        Assert.Equal("12.bytes", TextOf(Entries + "Entry12/Name"));
        Assert.True(Object("LevelFactory/Home/NextPage").activeSelf);
        Assert.False(Object("LevelFactory/Home/PrePage").activeSelf);

        // The second page holds only 13.bytes, so all its other entries are hidden and only
        // PrePage shows.
        Do("click LevelFactory/Home/NextPage");
        Assert.Equal("13.bytes", TextOf(Entries + "Entry01/Name"));
        Assert.False(Object(Entries + "Entry02").activeSelf);
        Assert.False(Object("LevelFactory/Home/NextPage").activeSelf);
        Assert.True(Object("LevelFactory/Home/PrePage").activeSelf);

        Do("click LevelFactory/Home/PrePage");
        Assert.Equal("1.bytes", TextOf(Entries + "Entry01/Name"));
        Assert.True(Object(Entries + "Entry12").activeSelf);
        Assert.False(Object("LevelFactory/Home/PrePage").activeSelf);

        // Opening and leaving an entry rebuilds the list; with 13.bytes gone the twelve files fit
        // one page and NextPage hides.
        File.Delete(SavePath(13));
        Do("click " + Entries + "Entry01/BtnEnterEdit", "click LevelFactory/EditingUI/BtnExit");
        Assert.False(Object("LevelFactory/Home/NextPage").activeSelf);

        // Full paths compare by their number, so 10 sorts after 9.
        Assert.True(new FileNameStringSorter().Compare(@"C:\Saves\10.bytes", @"C:\Saves\9.bytes") > 0);
    }

    [Fact]
    public void NewFileTakesTheNextNumberAndEmptyOrUnreadableFilesStartANewLevel()
    {
        // File 1 holds three bytes, too few to read as a map, and file 2 is empty.
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllBytes(SavePath(1), new byte[] { 1, 2, 3 });
        File.WriteAllBytes(SavePath(2), new byte[0]);
        EnterFactory();

        // The new file takes 3, one past the highest existing number, and is created on disk as
        // soon as editing starts.
        Do("click LevelFactory/Home/BtnEnterEditing");
        Assert.Equal(SavePath(3), Factory.CurrentEditLevelPath);
        Assert.True(File.Exists(SavePath(3)));
        AssertNewLevel();

        // The key is added but not saved before exiting; file 1 then fails to read, logs
        // EndOfStreamException and opens as a new level.
        Do("click LevelFactory/EditingUI/BtnOpenPanel", "click LevelFactory/EditingUI/ComponentsPanel/Key",
            "click LevelFactory/EditingUI/BtnExit", "click " + Entries + "Entry01/BtnEnterEdit");
        AssertNewLevel();
        Assert.Contains("EndOfStreamException", Errors.ToString());

        // The empty file 2 also opens as a new level, and the unsaved file 3 still appears third
        // in the list.
        Do("click LevelFactory/EditingUI/BtnExit", "click " + Entries + "Entry02/BtnEnterEdit");
        AssertNewLevel();
        Assert.Equal("3.bytes", TextOf(Entries + "Entry03/Name"));

        // With file 1 deleted, the next file takes 4, one past the highest remaining number 3,
        // rather than reusing 1.
        File.Delete(SavePath(1));
        Do("click LevelFactory/EditingUI/BtnExit", "click LevelFactory/Home/BtnEnterEditing");
        Assert.Equal(SavePath(4), Factory.CurrentEditLevelPath);
    }

    [Fact]
    public void SavedMapIsReadBackIntoTheSamePieces()
    {
        EnterFactory();
        Do("click LevelFactory/Home/BtnEnterEditing");
        Map map = Factory.Map;
        // Pieces are made through Map directly, so exact positions, rotation, mirroring, size and
        // range can be set without pointer steps.
        Transform floor = map.CreateLevelComponent(LevelComponentType.NormalFloor).transform;
        floor.localPosition = new Vector3(1, 3, 0);
        floor.localEulerAngles = new Vector3(0, 0, 30);
        floor.localScale = new Vector3(-1, 1, 1);
        floor.GetComponent<SpriteRenderer>().size = new Vector2(6, 1);
        var mover = map.CreateLevelComponent(LevelComponentType.MoveFloor).GetComponent<FloorMoving>();
        mover.IsHorizontal = true;
        mover.Range = new Vector2(-2, 3);
        map.SpawnPointParent.GetChild(0).localPosition = new Vector3(-3, 2, 0);
        // The end floor is moved before saving and reset to zero after it, so its position can
        // only come back from the file.
        Object("EndFloorSetter").transform.position = new Vector3(2, 18, 0);

        Do("wait 0.1", "click LevelFactory/EditingUI/BtnSave");
        Object("EndFloorSetter").transform.position = Vector3.zero;
        Do("click " + Entries + "Entry01/BtnEnterEdit", "wait 0.1");
        byte[] saved = File.ReadAllBytes(SavePath(1));
        MapData data = Factory.GetController<FactoryOutput>().GetCurrentMapData();
        // Turning the reopened map back into bytes must give exactly the saved file, so nothing is
        // lost or reordered in the round trip.
        Assert.Equal(saved, Factory.Map.ParseToMapData().ConvertToBytes());
        Assert.Equal(new Vector3(2, 18, 0), data.EndFloorPosition);
        Assert.Equal(new Vector3(-3, 2, 0), data.SpawnPointDatas[0]);
        Assert.Equal(new Vector3(-1, 1, 1), data.LevelComponents[0].LocalScale);
        Assert.Equal(30, data.LevelComponents[0].LocalRotation, 3);
        Assert.Equal(new Vector2(6, 1), data.LevelComponents[0].Size);
        // The moving floor's parameters hold 1 for horizontal, then the range -2 and 3.
        Assert.Equal(new[] { 1f, -2f, 3f }, data.LevelComponents[1].Parameters);
    }
}
