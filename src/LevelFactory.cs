/*
 * The scene root of the level editor. On init it registers the camera, three UI views, three
 * controllers, and a Ready and an Editing state with transitions both ways; Start then enters
 * Ready. EditLevel records a file path and switches to Editing, whose begin builds the map from
 * that path.
 */
using Garlalor;
using Prime31;
using UnityEngine;

public class LevelFactory : GenericSceneElement<LevelFactory, LevelFactoryState>, IObjectInspectable
{
    [SerializeField]
    public EditorCamera Camera;
    [SerializeField]
    public Map Map;
    [SerializeField]
    public Grid MapGrid;

    /// <summary>
    /// Set before the state changes, because the Editing state loads the file at this path.
    /// </summary>
    public string CurrentEditLevelPath;

    public LevelFactoryModel Model { get; private set; }

    public void EditLevel(string path)
    {
        CurrentEditLevelPath = path;
        Debug.Log(path);
        // Switching to Editing builds the map, through LevelFactoryEditingState.begin.
        StateModel.CurrentState = LevelFactoryState.Editing;
    }

    public void DClickComponent(ComponentSetter setter)
    {
        // Shows the settings panel for the given component.
        this.GetView<ComponentSettingPanel>().OpenPanel(setter);
    }

    protected override void OnInit(object data)
    {
        Model = new LevelFactoryModel();

        // The camera is registered as a view, so states can find it by type.
        Views.Add(Camera);

        Views.Add(GetComponentInChildren<LevelFactoryHome>(true));
        Views.Add(GetComponentInChildren<LevelFactoryEditingUI>(true));
        Views.Add(GetComponentInChildren<ComponentSettingPanel>(true));

        Controllers.Add(GetComponent<FactoryCameraMover>());
        Controllers.Add(GetComponent<FactoryOutput>());
        Controllers.Add(GetComponent<FactoryEditController>());

        AddState(new LevelFactoryReadyState(), LevelFactoryState.Ready);
        AddState(new LevelFactoryEditingState(), LevelFactoryState.Editing);

        this.AddStateTransition<LevelFactoryReadyState, LevelFactoryEditingState>();
        this.AddStateTransition<LevelFactoryEditingState, LevelFactoryReadyState>();
    }

    // Use this for initialization
    void Start()
    {
        // Begins in Ready, the home list of level files.
        StateModel.CurrentState = LevelFactoryState.Ready;
    }
}

/// <summary>
/// Holds whether the component list is open. Reset closes it.
/// </summary>
public class LevelFactoryModel : ElementModel
{
    public bool IsOpenSelectComponentPanel { get; set; }
    public override void Reset()
    {
        IsOpenSelectComponentPanel = false;
    }
}
