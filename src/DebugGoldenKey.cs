/*
 * Debug page titled "GoldenKey" with cheat and tooling buttons. They unlock levels by raising the
 * stored highest passed level, add coins, wipe all saved preferences and show the evaluate window.
 * Others mail a map, delete edit map files, and save the current level through a FactoryOutput
 * found in the scene.
 */
using System.IO;
using Garlalor.Utils;
using UnityEngine;
public class DebugGoldenKey : IDebugPage
{
    public string Title
    {
        get { return "GoldenKey"; }
    }

    private string _msgToMail;
    public void Draw()
    {
        if (GUILayout.Button("OpenAllLevel"))
        {
            PlayerDataStorage.SetPassMaxLevelNumber(333);
        }

        if (GUILayout.Button("OpenNext10 level"))
        {
            PlayerDataStorage.SetPassMaxLevelNumber(PlayerDataStorage.GetPassMaxLevelNumber() + 10);
        }

        if (GUILayout.Button("Add 100 Coin "))
        {
            App.Instance.Model.GoldCoinCount += 100;
        }

        if (GUILayout.Button("Reset game"))
        {
            PlayerDataStorage.Reset();
        }

        if (GUILayout.Button("Show Evaluate Window "))
        {
            EvaluateWindow.Instance.Show();
        }

        // Sends the text field's value from the previous GUI pass, because the field is drawn
        // below this button.
        if (GUILayout.Button("Send map to mail address"))
        {
            MapEmailSender.SendEmail(_msgToMail);
        }

        _msgToMail = GUILayout.TextField(_msgToMail,GUILayout.Height(50));
        if (GUILayout.Button("Clear all edit map file"))
        {
            DeleteAllCurrentData();
        }
        
        if (GUILayout.Button("Save current level to Factory"))
        {
            // FindObjectOfType returns null when no FactoryOutput is in the scene, and then the
            // button does nothing.
            FactoryOutput factoryOutput = GameObject.FindObjectOfType<FactoryOutput>();
            if (factoryOutput != null)
            {
                factoryOutput.SaveLevelMapToFactory();
            }
        }
        
    }
    
    public void DeleteAllCurrentData()
    {
        string[] m_FileName;

        // Directory.GetFiles without a search option lists only the top directory, so .bytes files
        // in subfolders are kept.
        m_FileName = Directory.GetFiles(FactoryOutput.FilePath, "*.bytes");

        for (int i = 0; i < m_FileName.Length; i++)
        {
            File.Delete(m_FileName[i]);
        }
    }
    
}
