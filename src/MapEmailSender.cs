using System;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// Opens the mail client with the level files saved by the factory, each as its file name and
/// Base64 content.
/// </summary>
public static class MapEmailSender
{
    public static void SendEmail(string address)
    {
        var body = new StringBuilder();
        string[] files = Directory.GetFiles(FactoryOutput.FilePath, "*.bytes");
        Array.Sort(files, StringComparer.Ordinal);
        for (int i = 0; i < files.Length; i++)
        {
            body.Append(Path.GetFileName(files[i])).Append(":\n");
            body.Append(Convert.ToBase64String(File.ReadAllBytes(files[i]))).Append("\n\n");
        }

        Application.OpenURL("mailto:" + address + "?subject=" + Uri.EscapeDataString("Level maps") +
                            "&body=" + Uri.EscapeDataString(body.ToString()));
    }
}
