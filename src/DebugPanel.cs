using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// In the basic scene: a button per debug page title, and the chosen page drawn below them.
/// </summary>
public class DebugPanel : MonoBehaviour
{
    private readonly List<IDebugPage> _pages = new List<IDebugPage> { new DebugAD(), new DebugGoldenKey(), new DebugRabbit() };

    private IDebugPage _current;

    private void OnGUI()
    {
        foreach (IDebugPage page in _pages)
        {
            if (GUILayout.Button(page.Title))
            {
                _current = page;
            }
        }

        if (_current != null)
        {
            _current.Draw();
        }
    }
}
