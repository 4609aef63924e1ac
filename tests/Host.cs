using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scenes with empty saved prefs and finds their objects.
/// </summary>
public static class Host
{
    static Host()
    {
        Scenes.Register();
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
    }

    public static void Load(string scene)
    {
        PlayerPrefs.DeleteAll();
        AudioSource.played.Clear();
        Engine.LoadScene(scene);
    }

    public static GameObject Find(string name)
    {
        return Engine.sceneObjects.Find(go => go.name == name);
    }
}
