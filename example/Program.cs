using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part on a phone: launches the game at its permission gate, taps confirm when the
/// permission description shows (the phone grants), runs a few seconds of the main scene and prints
/// its texts. The optional argument is the phone's language (a SystemLanguage name). Saved prefs
/// go to prefs.json beside the program and are read again at the next launch.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Engine.Reset(Path.Combine(AppContext.BaseDirectory, "prefs.json"));
        if (args.Length > 0)
            Application.systemLanguage = Enum.Parse<SystemLanguage>(args[0]);
        Scenes.Register();

        SceneManager.LoadScene(Scenes.Gate);
        Engine.Frame();
        var gate = (CheckAndroidPermissionScene)UnityEngine.Object.FindObjectOfType(typeof(CheckAndroidPermissionScene));
        if (GameObject.Find("PermissionDescription") != null)
        {
            Debug.Log("Tap: confirm permissions");
            gate.OnClickConfirmPermissions();
        }
        Engine.Run(3f);

        Console.WriteLine("--- " + Engine.ActiveScene + " ---");
        foreach (var text in GameObject.Find("Canvas").GetComponentsInChildren<Text>(true))
            if (!string.IsNullOrEmpty(text.text))
                Console.WriteLine(text.gameObject.name + ": " + text.text);
        Environment.ExitCode = Engine.Exceptions.Count == 0 ? 0 : 1;
    }
}
