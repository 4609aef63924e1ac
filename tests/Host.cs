using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads the example's scenes with empty saved prefs, plays them through the example's commands and
// reads what they show.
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

    public static void Wait(float seconds)
    {
        Program.Run(FormattableString.Invariant($"wait {seconds}"));
    }

    public static void Tap(GameObject go)
    {
        Vector3 p = go.transform.position;
        Program.Run(FormattableString.Invariant($"tap {p.x} {p.y}"));
    }

    public static GameObject Find(string name)
    {
        return Engine.sceneObjects.Find(go => go.name == name);
    }

    public static List<GameObject> All(string name)
    {
        return Engine.sceneObjects.FindAll(go => go.name == name);
    }

    public static SpawnEnemies Spawner()
    {
        return Find("GameController").GetComponent<SpawnEnemies>();
    }

    public static string Marker(int i)
    {
        return Find("Marker" + i).GetComponent<SpriteRenderer>().sprite.name;
    }

    // The digits shown on row y, left to right.
    public static List<GameObject> Digits(float y)
    {
        List<GameObject> digits = All("Digit(Clone)").FindAll(go => go.transform.position.y == y);
        digits.Sort((a, b) => a.transform.position.x.CompareTo(b.transform.position.x));
        return digits;
    }

    public static string Number(float y)
    {
        string shown = "";
        foreach (GameObject digit in Digits(y))
        {
            shown += digit.GetComponent<SpriteRenderer>().sprite.name;
        }
        return shown;
    }
}
