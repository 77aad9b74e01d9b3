/*
 * A row in the home list that shows a level file's name. Its edit button asks LevelFactory to edit
 * that file's full path. SetData must run before the button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class EditLevelEntry : MonoBehaviour
{
    [SerializeField]
    private Text _name;

    [SerializeField]
    private Button _btnEnterEdit;

    [SerializeField]
    private Button _btnEnterPlay;

    /// <summary>
    /// Keeps the full path to hand to the factory.
    /// </summary>
    private string _filePath;

    private LevelFactory _context;

    public void SetData(string filepath, LevelFactory context)
    {
        _filePath = filepath;
        // Shows only the part after the last '/' or '\', for example "3.bytes".
        _name.text = filepath.Substring(filepath.LastIndexOfAny(new[] { '/', '\\' }) + 1);
        _context = context;
    }

    private void OnEnable()
    {
        // Only the edit button gets a listener.
        _btnEnterEdit.onClick.AddListener(EditLevel);
    }

    private void OnDisable()
    {
        _btnEnterEdit.onClick.RemoveAllListeners();
    }

    private void EditLevel()
    {
        _context.EditLevel(_filePath);
    }
}
