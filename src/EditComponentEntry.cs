/*
 * A button in the component list that creates a level component of its Type at the editor camera's
 * x and y. It prepares the new component for editing, then tells the editing UI, which closes the
 * list. Context must be set before a click; LevelFactoryEditingUI.Init sets it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class EditComponentEntry : MonoBehaviour
{
    [SerializeField]
    public LevelComponentType Type;
    private Button _btnCreate;

    public LevelFactoryEditingUI Context { get; set; }

    private void OnEnable()
    {
        BtnCreate.onClick.AddListener(ClickComponentEntry);
    }

    private void OnDisable()
    {
        BtnCreate.onClick.RemoveAllListeners();
    }

    private void ClickComponentEntry()
    {
        // Context.Context is the LevelFactory reached through the editing UI.
        GameObject component = Context.Context.Map.CreateLevelComponent(Type);
        // Keeps the prefab's own z, so only x and y follow the camera.
        component.transform.position = new Vector3(Context.Context.Camera.transform.position.x,Context.Context.Camera.transform.position.y,component.transform.position.z);
        component.InitStartEdit();
        // ComponentSetter is the type that LevelFactory.DClickComponent takes to open the settings
        // panel.
        component.AddComponent<ComponentSetter>();
        Context.CreateComponentComplete();
    }

    public Button BtnCreate
    {
        get
        {
            // Looks up the Button on first use and caches it.
            if (_btnCreate == null)
            {
                _btnCreate = this.GetComponent<Button>();
            }
            return _btnCreate;
        }
    }
}
