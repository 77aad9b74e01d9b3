using UnityEngine;

/// <summary>
/// In every scene but the basic one: loads the basic scene first when it is not loaded yet.
/// </summary>
public class BasicSceneChecker : MonoBehaviour
{
    private void Awake()
    {
        if (!App.Instance.SceneManager.BasicSceneLoaded)
        {
            App.Instance.SceneManager.LoadBasicScene();
        }
    }
}
