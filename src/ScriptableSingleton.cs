using UnityEngine;

/// <summary>
/// Data asset loaded from Resources/&lt;TypeName&gt;, or a fresh instance when there is none.
/// </summary>
public class ScriptableSingleton<T> : ScriptableObject where T : ScriptableObject
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = Resources.Load<T>(typeof(T).Name);
                if (_instance == null)
                {
                    _instance = CreateInstance<T>();
                }
            }
            return _instance;
        }
    }
}
