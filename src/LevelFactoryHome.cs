/*
 * The home screen, listing saved level files in pages of 12 with a fixed set of row entries. Each
 * enable reloads the sorted file list, refills the current page, and shows the next or previous
 * button only when that page exists. The new-level button edits a fresh file name from
 * FactoryOutput; exit returns to the app's home scene.
 */
using Garlalor;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelFactoryHome : ElementUI<LevelFactory>
{
    [SerializeField]
    private Button _btnEnterEditing;

    [SerializeField]
    private Button _btnExit;

    [SerializeField]
    private Button _nextPage;

    [SerializeField]
    private Button _prePage;

    [SerializeField]
    private Button _btnGetPlayingLevel;

    [SerializeField]
    private List<EditLevelEntry> _levelEntry;

    List<string> _fileNames;

    private int _currentPage;

    void Awake()
    {
        // Pages start at 1. Set in Awake, so the page is kept when the screen is re-enabled.
        _currentPage = 1;
    }

    void OnEnable()
    {
        // Reloads the file list on every enable, so files saved while editing show up on return.
        Refresh();
        _btnEnterEditing.onClick.AddListener(EditNewLevel);
        _nextPage.onClick.AddListener(NextPage);
        _prePage.onClick.AddListener(PrePage);
        _btnExit.onClick.AddListener(ExitFactory);
    }

    private void OnDisable()
    {
        _btnEnterEditing.onClick.RemoveAllListeners();
        _nextPage.onClick.RemoveAllListeners();
        _prePage.onClick.RemoveAllListeners();
        _btnExit.onClick.RemoveAllListeners();
    }

    private void ExitFactory()
    {
        Garlalor.Utils.Singleton<App>.Instance.Model.InToHomeAction = IntoHomeAction.HomeScreen;
        Garlalor.Utils.Singleton<App>.Instance.InToHomeScene();
    }

    private void PrePage()
    {
        _currentPage--;
        SetPageData(_currentPage);
        UpdateButtonState();
    }

    private void NextPage()
    {
        _currentPage++;
        SetPageData(_currentPage);
        UpdateButtonState();
    }

    private void Refresh()
    {
        _fileNames = Context.GetController<FactoryOutput>().GetAllFileNames();
        SetPageData(_currentPage);
        UpdateButtonState();
    }

    private void UpdateButtonState()
    {
        _nextPage.gameObject.SetActive(HaveNextPage());
        _prePage.gameObject.SetActive(HavePrepage());
    }

    private void SetPageData(int page)
    {
        List<string> pageNames = GetLevelNames(page);

        for (int i = 0; i < _levelEntry.Count; i++)
        {
            // Rows beyond the names on this page are hidden.
            if (i < pageNames.Count)
            {
                _levelEntry[i].SetData(pageNames[i], Context);
                _levelEntry[i].gameObject.SetActive(true);
            }
            else
            {
                _levelEntry[i].gameObject.SetActive(false);
            }
        }
    }

    private List<string> GetLevelNames(int pageNumber)
    {
        var sourceFiles = _fileNames;
        List<string> pageFiles = new List<string>();

        int count = 12;
        // Page 2 starts at index 12. With 30 files, the pages hold 12, 12 and 6 names.
        for (int i = (pageNumber - 1) * 12; i < sourceFiles.Count; i++)
        {
            pageFiles.Add(sourceFiles[i]);
            // Stops after 12 names even when more files remain.
            count--;
            if (count <= 0)
            {
                break;
            }
        }

        return pageFiles;
    }

    private bool HaveNextPage()
    {
        // With 24 files, page 2 has no next page, since 24 > 24 is false.
        return _fileNames.Count > _currentPage * 12;
    }

    private bool HavePrepage()
    {
        // Only page 1 has no previous page.
        return (_currentPage - 1) > 0;
    }

    private void EditNewLevel()
    {
        // With 3 files this gives 4.bytes. The Editing state then creates that file empty when it
        // reads the path.
        Context.EditLevel(Context.GetController<FactoryOutput>().GetNewFileName());
    }
}
