using System;
using System.Globalization;
using UnityEngine;

// The host's part: loads "MainMenu", then turns typed lines into taps and waiting and prints what
// the screen shows after each.
public static class Program
{
    private const float FrameTime = 0.02f;

    public static void Main()
    {
        Scenes.Register();
        Engine.LoadScene("MainMenu");
        Print();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (Run(line)) { Print(); }
            else { Console.WriteLine("usage: tap X Y | wait S"); }
        }
    }

    // Runs one command; false, with nothing changed, when the line can't be read.
    public static bool Run(string line)
    {
        string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        float x;
        float y;
        if (words.Length == 3 && words[0] == "tap" && Number(words[1], out x) && Number(words[2], out y))
        {
            Touch touch = new Touch();
            touch.phase = TouchPhase.Began;
            touch.position = new Vector2(x, y);
            Engine.Frame(FrameTime, new Touch[] { touch });
            return true;
        }
        if (words.Length == 2 && words[0] == "wait" && Number(words[1], out x) && x >= 0)
        {
            int frames = (int)Math.Round(x / FrameTime);
            for (int i = 0; i < frames; ++i)
            {
                Engine.Frame(FrameTime, new Touch[0]);
            }
            return true;
        }
        return false;
    }

    private static bool Number(string word, out float value)
    {
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    // The text stand-in for the screen: the level, then each active object that has a sprite.
    private static void Print()
    {
        Console.WriteLine("level " + Application.loadedLevelName);
        foreach (GameObject go in Engine.sceneObjects)
        {
            SpriteRenderer rend = go.GetComponent<SpriteRenderer>();
            if (go.activeSelf && rend != null && rend.sprite != null)
            {
                Vector3 p = go.transform.position;
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} {1} ({2:0.##}, {3:0.##})", go.name, rend.sprite.name, p.x, p.y));
            }
        }
    }
}
