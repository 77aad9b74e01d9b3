using UnityEngine;

/// <summary>
/// On the basic scene's root: keeps the scene across loads and reports it loaded.
/// </summary>
public class BasicSceneKeeper : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    private void Start()
    {
        App.Instance.SceneManager.BasicSceneLoadComplete();
    }
}
