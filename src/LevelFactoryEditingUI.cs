/*
 * The toolbar for the Editing state. It opens and closes the component list, saves and returns to
 * Ready, or returns without saving. The open and close buttons swap visibility so only one shows,
 * and the open flag is mirrored in the factory model. On init, every component entry gets a
 * reference back to this UI so it can close the list after creating a component.
 */
using Garlalor;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelFactoryEditingUI : ElementUI<LevelFactory>
{
    [SerializeField]
    private RectTransform _componentsPanel;

    [SerializeField]
    private Button _btnOpenPanel;

    [SerializeField]
    private Button _btnClosePanel;

    [SerializeField]
    private Button _btnSave;

    [SerializeField]
    private Button _btnExit;

    [SerializeField]
    private List<EditComponentEntry> _entryList;

    public void CreateComponentComplete()
    {
        // Called by an entry after it creates a component, so the list hides.
        ClosePanel();
    }

    protected override void OnInit()
    {
        Init();
    }

    private void OnEnable()
    {
        _btnOpenPanel.onClick.AddListener(OpenPanel);
        _btnClosePanel.onClick.AddListener(ClosePanel);
        _btnSave.onClick.AddListener(SaveMap);
        _btnExit.onClick.AddListener(Exit);
    }

    private void OnDisable()
    {
        _btnOpenPanel.onClick.RemoveAllListeners();
        _btnClosePanel.onClick.RemoveAllListeners();
        _btnSave.onClick.RemoveAllListeners();
        _btnExit.onClick.RemoveAllListeners();
    }

    private void Exit()
    {
        // Leaves without writing the map to its file.
        Context.StateModel.CurrentState = LevelFactoryState.Ready;
    }

    private void SaveMap()
    {
        Context.GetController<FactoryOutput>().SaveCurrentToFile();
        // Saves first, so the file is written before the Ready state frees pooled objects.
        Context.StateModel.CurrentState = LevelFactoryState.Ready;
    }

    private void ClosePanel()
    {
        Context.Model.IsOpenSelectComponentPanel = false;
        _componentsPanel.gameObject.SetActive(false);
        _btnOpenPanel.gameObject.SetActive(true);
        _btnClosePanel.gameObject.SetActive(false);
    }

    private void OpenPanel()
    {
        Context.Model.IsOpenSelectComponentPanel = true;
        _componentsPanel.gameObject.SetActive(true);
        _btnOpenPanel.gameObject.SetActive(false);
        _btnClosePanel.gameObject.SetActive(true);
    }

    private void Init()
    {
        // Entries need this Context before any of them is clicked.
        for (int i = 0; i < _entryList.Count; i++)
        {
            _entryList[i].Context = this;
        }
    }
}
