using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level editor scene: LevelFactory with its controllers and three views (level list, editing
/// toolbar with one entry per piece type, piece settings), the editor camera with its input, the
/// map with the level scene's pieces, the grid, the end-floor setter and the basic scene check.
/// The views start inactive and the camera mover disabled; the factory's states switch them.
/// </summary>
public static class LevelFactoryScene
{
    /// <summary>
    /// Lowest camera place (FactoryCameraMover's range) and the level scene's size on this screen.
    /// </summary>
    private const float CameraY = 7.89f;

    private const float CameraSize = 14.6f;

    /// <summary>
    /// EditorInput taps at 2 in front of the camera and the mover casts from 0.5 before that, 1
    /// long: at -2.5 the cast runs from z -1 to 0 and meets the pieces' boxes at z 0.
    /// </summary>
    private const float CameraZ = -2.5f;

    private const int EditingLayer = 14;

    private static GameObject _spawnPointEditorPrefab;

    public static void Register()
    {
        Player.RegisterScene("LevelFactory", Build);
    }

    private static void Build()
    {
        SceneKit.Make<BasicSceneChecker>("BasicSceneChecker");

        var factory = SceneKit.Make<LevelFactory>("LevelFactory");
        GameObject go = factory.gameObject;
        factory.Map = LevelPieces.BuildMap();
        factory.MapGrid = SceneKit.Make<Grid>("MapGrid");
        factory.Camera = BuildCamera(out EditorInput input);

        var mover = go.AddComponent<FactoryCameraMover>();
        SceneKit.Set(mover, "_input", input);
        mover.enabled = false;
        go.AddComponent<FactoryOutput>();
        var editController = go.AddComponent<FactoryEditController>();
        SceneKit.Set(editController, "_endfloorSetter", BuildEndFloorSetter(factory.Map.EndFloor));
        SceneKit.Set(editController, "_spawnPointEditorPrefab", SpawnPointEditorPrefab());

        BuildHome(SceneKit.MakeInactive("Home", go));
        BuildEditingUI(SceneKit.MakeInactive("EditingUI", go));
        BuildSettingPanel(SceneKit.MakeInactive("SettingPanel", go));

        SceneKit.Make<PieceLister>("PieceLister").Map = factory.Map;
    }

    private static EditorCamera BuildCamera(out EditorInput input)
    {
        var go = SceneKit.Make("EditorCamera");
        go.tag = "MainCamera";
        go.transform.position = new Vector3(0f, CameraY, CameraZ);
        var camera = go.AddComponent<Camera>();
        camera.orthographicSize = CameraSize;
        input = go.AddComponent<EditorInput>();
        SceneKit.Set(input, "_camera", camera);
        return go.AddComponent<EditorCamera>();
    }

    /// <summary>
    /// A handle the size of the end floor, on the editing layer, that the end floor follows.
    /// </summary>
    private static GameObject BuildEndFloorSetter(Transform endFloor)
    {
        var go = SceneKit.Make("EndFloorSetter");
        go.transform.position = new Vector3(0f, 20f, 0f);
        Handle(go, new Vector2(6f, 0.5f));
        go.AddComponent<TransformLink>().Target = endFloor;
        return go;
    }

    /// <summary>
    /// A spawn point handle on the editing layer, dragged like a piece; built once.
    /// </summary>
    private static GameObject SpawnPointEditorPrefab()
    {
        return _spawnPointEditorPrefab ?? (_spawnPointEditorPrefab = Player.Prefab("SpawnPointEditor", go => Handle(go, new Vector2(0.8f, 1f))));
    }

    /// <summary>
    /// What makes an object a handle the editor camera can pick and drag.
    /// </summary>
    private static void Handle(GameObject go, Vector2 size)
    {
        go.layer = EditingLayer;
        go.AddComponent<SpriteRenderer>().size = size;
        go.AddComponent<BoxCollider>();
        go.AddComponent<ComponentSetter>();
    }

    private static void BuildHome(GameObject go)
    {
        var home = go.AddComponent<LevelFactoryHome>();
        SceneKit.Set(home, "_btnEnterEditing", SceneKit.Make<Button>("BtnEnterEditing", go));
        SceneKit.Set(home, "_btnExit", SceneKit.Make<Button>("BtnExit", go));
        SceneKit.Set(home, "_nextPage", SceneKit.Make<Button>("NextPage", go));
        SceneKit.Set(home, "_prePage", SceneKit.Make<Button>("PrePage", go));
        SceneKit.Set(home, "_btnGetPlayingLevel", SceneKit.Make<Button>("BtnGetPlayingLevel", go));

        var entriesRoot = SceneKit.Make("Entries", go);
        var entries = new List<EditLevelEntry>();
        for (int i = 1; i <= 12; i++)
        {
            var entry = SceneKit.Make<EditLevelEntry>("Entry" + i.ToString("00"), entriesRoot);
            SceneKit.Set(entry, "_name", SceneKit.MakeText("Name", entry.gameObject));
            SceneKit.Set(entry, "_btnEnterEdit", SceneKit.Make<Button>("BtnEnterEdit", entry.gameObject));
            SceneKit.Set(entry, "_btnEnterPlay", SceneKit.Make<Button>("BtnEnterPlay", entry.gameObject));
            entries.Add(entry);
        }

        SceneKit.Set(home, "_levelEntry", entries);
    }

    /// <summary>
    /// The toolbar; its piece list (closed at first) holds one entry per piece type, named by it.
    /// </summary>
    private static void BuildEditingUI(GameObject go)
    {
        var ui = go.AddComponent<LevelFactoryEditingUI>();
        GameObject panel = SceneKit.MakeInactive("ComponentsPanel", go);
        SceneKit.Set(ui, "_componentsPanel", panel.AddComponent<RectTransform>());
        SceneKit.Set(ui, "_btnOpenPanel", SceneKit.Make<Button>("BtnOpenPanel", go));
        SceneKit.Set(ui, "_btnClosePanel", SceneKit.MakeInactive("BtnClosePanel", go).AddComponent<Button>());
        SceneKit.Set(ui, "_btnSave", SceneKit.Make<Button>("BtnSave", go));
        SceneKit.Set(ui, "_btnExit", SceneKit.Make<Button>("BtnExit", go));

        var entries = new List<EditComponentEntry>();
        foreach (LevelComponentType type in System.Enum.GetValues(typeof(LevelComponentType)))
        {
            var entry = SceneKit.Make<Button>(type.ToString(), panel).gameObject.AddComponent<EditComponentEntry>();
            entry.Type = type;
            entries.Add(entry);
        }

        SceneKit.Set(ui, "_entryList", entries);
    }

    /// <summary>
    /// The view is the canvas; the context panel inside it is placed at the piece's screen point.
    /// </summary>
    private static void BuildSettingPanel(GameObject go)
    {
        var panel = go.AddComponent<ComponentSettingPanel>();
        SceneKit.Set(panel, "_canvas", go.AddComponent<RectTransform>());
        GameObject context = SceneKit.Make("ContextPanel", go);
        SceneKit.Set(panel, "_contextPanel", context.AddComponent<RectTransform>());
        foreach (string slider in new[] { "_sliderLength", "_sliderWidth", "_sliderAngle" })
        {
            SceneKit.Set(panel, slider, SceneKit.Make<Slider>("Slider" + slider.Substring(7), context));
        }

        foreach (string button in new[] { "_btnDelete", "_revertLeftRight", "_revertUpDown", "_btnExitPanel", "_btnCopyComponent", "_btnFitComponent" })
        {
            string name = button.Substring(1);
            SceneKit.Set(panel, button, SceneKit.Make<Button>(char.ToUpperInvariant(name[0]) + name.Substring(1), context));
        }
    }

    /// <summary>
    /// Host-only: shows the camera, spawn points, end floor and pieces as GUI labels for `look`.
    /// </summary>
    private class PieceLister : MonoBehaviour
    {
        public Map Map;

        private void OnGUI()
        {
            GUILayout.Label("camera y " + SceneKit.Number(Camera.main.transform.position.y));
            for (int i = 0; i < Map.SpawnPointParent.childCount; i++)
            {
                GUILayout.Label("spawn point " + SceneKit.Point(Map.SpawnPointParent.GetChild(i).localPosition));
            }

            GUILayout.Label("end floor " + SceneKit.Point(Map.EndFloor.localPosition));
            foreach (LevelComponentBase piece in Map.GetComponentsInChildren<LevelComponentBase>())
            {
                Transform t = piece.transform;
                SpriteRenderer sprite = piece.GetComponent<SpriteRenderer>();
                GUILayout.Label("piece " + piece.Type + " at " + SceneKit.Point(t.localPosition)
                    + (sprite != null && sprite.drawMode == SpriteDrawMode.Sliced ? " size " + SceneKit.Number(sprite.size.x) + "x" + SceneKit.Number(sprite.size.y) : "")
                    + " angle " + SceneKit.Number(t.localEulerAngles.z) + " scale " + SceneKit.Point(t.localScale)
                    + (piece.GetComponent<BoxCollider>() != null ? " editable" : ""));
            }
        }
    }
}
