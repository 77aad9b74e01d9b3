using UnityEngine;

/// <summary>
/// One live instance per T: the one in the scene, or one made on a new GameObject named after T.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T _instance;

    public static bool IsQuiting { get; private set; }

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
                if (_instance == null)
                {
                    _instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return _instance;
        }
    }

    static MonoSingleton()
    {
        Application.quitting += () => IsQuiting = true;
    }

    /// <summary>
    /// Clears the quit flag here rather than in Awake, since some subclasses declare their own Awake.
    /// </summary>
    protected MonoSingleton()
    {
        IsQuiting = false;
    }

    protected virtual void Awake()
    {
        if (_instance != null && _instance != this)
        {
            Destroy(gameObject);
            return;
        }
        _instance = (T)this;
        HandleAwake();
    }

    protected virtual void HandleAwake()
    {
    }
}
