using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh launch (no objects, empty prefs, the game's settings as shipped) and
/// plays Unity's part on the scenes that example/ builds.
/// </summary>
public abstract class Play : IDisposable
{
    static readonly (FieldInfo field, object value)[] shipped =
        typeof(GlobalData).GetFields().Select(f => (f, Copy(f.GetValue(null)))).ToArray();

    protected Play()
    {
        Engine.Reset();
        foreach (var (field, value) in shipped)
            field.SetValue(null, Copy(value));
        Scenes.Register();
    }

    static object Copy(object value) => value is Array array ? array.Clone() : value;

    /// <summary>No script threw while the test ran.</summary>
    public void Dispose() => Assert.Empty(Engine.Exceptions);

    /// <summary>Loads a scene and runs its first frame (Start).</summary>
    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    /// <summary>Loads "Main" and waits for consent, the ads and the store.</summary>
    protected static void Launch()
    {
        Load(Scenes.Main);
        Engine.Run(1.5f);
    }

    protected static T Get<T>() where T : UnityEngine.Object => (T)UnityEngine.Object.FindObjectOfType(typeof(T));

    protected static Text Text(string name) =>
        GameObject.Find("Canvas").GetComponentsInChildren<Text>(true).Single(t => t.gameObject.name == name);

    protected static Image Image(string path)
    {
        var parts = path.Split('/');
        var go = GameObject.Find("Canvas").GetComponentsInChildren<Transform>(true).Single(t => t.gameObject.name == parts[0]);
        foreach (var child in parts.Skip(1))
            go = Enumerable.Range(0, go.childCount).Select(go.GetChild).Single(t => t.gameObject.name == child);
        return go.GetComponent<Image>();
    }

    protected static ItemCtrl Slot(int set, int slot) =>
        Get<GimmickCtrl>().GimmickSet[set].GetComponentsInChildren<ItemCtrl>(true)[slot];

    protected static PointCollCheck Piece(int set, int slot, Func<ItemCtrl, GameObject> pick) =>
        pick(Slot(set, slot)).GetComponent<PointCollCheck>();

    protected static AudioSource Sound(string name) => GameObject.Find(name).GetComponent<AudioSource>();

    /// <summary>The player granted the storage permission at an earlier launch.</summary>
    protected static void Grant()
    {
        AndroidPermissionsManager.Answer = AndroidPermissionsManager.PhoneAnswer.Grant;
        AndroidPermissionsManager.RequestPermission(new[] { Scenes.StoragePermission }, new AndroidPermissionCallback(_ => { }, _ => { }, _ => { }));
    }

    /// <summary>What Debug.Log printed while the action ran.</summary>
    protected static string Log(Action action)
    {
        var previous = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(previous);
        }
        return log.ToString();
    }

    /// <summary>Sends a hit by an object with the tag, as the physics engine does.</summary>
    protected static void Hit(PointCollCheck piece, string tag)
    {
        var other = tag == "Player" ? GameObject.Find("Character") : new GameObject(tag) { tag = tag };
        piece.SendMessage("OnTriggerEnter", other.GetComponent<Collider>() ?? other.AddComponent<Collider>(), SendMessageOptions.RequireReceiver);
    }

    protected static string PlayDateHoursAgo(double hoursAgo) => Convert.ToString(DateTime.Now.AddHours(-hoursAgo), System.Globalization.CultureInfo.InvariantCulture);
}
