/*
 * Builds each scene by constructing objects: every GameObject constructor adds itself to
 * Engine.sceneObjects, so the builders return nothing. LoadScene has already removed the old
 * objects before a builder runs, and afterwards sends OnLevelWasLoaded to whatever the builder
 * made. Register must run before the first LoadScene, because a name with no builder fails the
 * dictionary lookup there. Prefabs are ordinary objects switched off with SetActive(false), which
 * keeps them out of Start, Update, tag searches and taps until a script copies them with
 * Instantiate. Objects enter the scene list in the order they are made, and that order decides
 * which one a tap or a tag search finds first.
 */
using System.Collections.Generic;
using UnityEngine;

// The host's part of loading a scene: builds in code the objects of the three scenes the scripts
// load. Sprites and sounds are blank placeholders that carry a name.
public static class Scenes
{
    public static void Register()
    {
        // Keys are matched exactly, so the lower-case "end" must be loaded with that spelling; the
        // key also becomes Application.loadedLevelName.
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("Test", Test);
        Engine.AddScene("end", End);
    }

    private static void MainMenu()
    {
        // The play button sits at the origin with a collider, which in this host covers the unit
        // square around it, so a tap at (0, 0) lands on it.
        GameObject play = Make("PlayButton", 0, 0, "play");
        play.AddComponent<Collider2D>();
        play.AddComponent<TapToChangeScene>();

        Make("Cloud", -6, 3, "cloud").AddComponent<AutoMove>();
        Make("Sun", 6, 3, "sun").AddComponent<AutoRotate>().rotation = new Vector3(0, 0, 45);
    }

    private static void Test()
    {
        GameObject controller = new GameObject("GameController");
        // The tag lets scripts reach the controller through FindGameObjectWithTag, which returns
        // the first active object that carries it.
        controller.tag = "GameController";
        SpawnEnemies spawner = controller.AddComponent<SpawnEnemies>();

        // A row of spawn locations three units apart; one slides, one swings round a pivot.
        spawner.spawnLocations = new List<GameObject>();
        for (int i = 0; i < 5; ++i)
        {
            // i = 0 to 4 puts the locations at x = -6, -3, 0, 3 and 6 on y = 0, named Spawn0 to
            // Spawn4.
            spawner.spawnLocations.Add(Make("Spawn" + i, -6 + 3 * i, 0, null));
        }
        SpawnMoveHorizontal slide = spawner.spawnLocations[1].AddComponent<SpawnMoveHorizontal>();
        slide.moveUnits = 1;
        slide.speed = 1;
        SpawnMoveRotate swing = spawner.spawnLocations[3].AddComponent<SpawnMoveRotate>();
        // The pivot sits two units below Spawn3, which is at (3, 0), so the swing has a radius of
        // 2.
        swing.rotatePivot = Make("Pivot", 3, -2, null);
        swing.speed = 30;
        swing.flipTimer = 2;

        spawner.Enemy = Character("Enemy", "enemy");
        spawner.Friend = Character("Friend", "friend");
        spawner.enemyChance = 0.3f;
        spawner.friendChance = 0.8f;
        spawner.spawnFreq = 3;
        spawner.waitFreq = 3;
        spawner.spawnChange = 0.25f;
        spawner.waitChange = 0.25f;
        spawner.spawnMin = 1.5f;
        spawner.waitMin = 1;
        spawner.difficultyFreq = 10;

        spawner.hitMiss = new List<GameObject>();
        for (int i = 0; i < 3; ++i)
        {
            spawner.hitMiss.Add(Make("Marker" + i, 4 + i, 4, "hit"));
        }
        spawner.miss = new Sprite("miss");
        spawner.numberDisplay = Display("Score", -6, 4);
        spawner.killSound = new AudioClip("kill");
        spawner.missSound = new AudioClip("miss");
        spawner.spawnSound = new AudioClip("spawn");

        GameObject sparker = Make("Sparker", 0, -4, null);
        sparker.AddComponent<Animator>();
        Spark spark = sparker.AddComponent<Spark>();
        spark.smallSpark = SparkPrefab("SmallSpark", "spark_small");
        spark.largeSpark = SparkPrefab("LargeSpark", "spark_large");
        spark.min = 2;
        spark.max = 5;
        spark.animCount = 0.5f;
    }

    private static void End()
    {
        ScoreLoader loader = new GameObject("ScoreLoader").AddComponent<ScoreLoader>();
        loader.highScoreNumberDisplay = Display("HighScore", -1, 2);
        loader.yourScoreNumberDisplay = Display("YourScore", -1, 0);

        GameObject restart = Make("RestartButton", 0, -3, "restart");
        restart.AddComponent<Collider2D>();
        restart.AddComponent<Restart>();

        new GameObject("GameOver").AddComponent<playSoundOnLoad>().gameOverSound = new AudioClip("gameover");
    }

    #region Helpers
    // An object at (x, y), with a SpriteRenderer when it has a sprite.
    private static GameObject Make(string name, float x, float y, string sprite)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        if (sprite != null)
        {
            go.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite);
        }
        return go;
    }

    // An inactive prefab of a tappable character with two looks.
    private static GameObject Character(string tag, string sprite)
    {
        // Naming the prefab after its tag makes Instantiate name its copies "Enemy(Clone)" and
        // "Friend(Clone)", the names the tests search for.
        GameObject character = Make(tag, 0, 0, sprite + "1");
        character.tag = tag;
        // These are new Sprite instances, separate from the renderer's starting sprite even where
        // the name matches, so a copy still wearing the prefab's sprite can be told apart from one
        // given an image.
        character.AddComponent<SpriteChooser>().images = new List<Sprite> { new Sprite(sprite + "1"), new Sprite(sprite + "2") };
        character.AddComponent<Animator>();
        character.AddComponent<Collider2D>();
        character.AddComponent<TapKill>();
        character.SetActive(false);
        return character;
    }

    private static GameObject SparkPrefab(string name, string sprite)
    {
        GameObject prefab = Make(name, 0, 0, sprite);
        prefab.AddComponent<Rigidbody2D>();
        prefab.AddComponent<SparkFade>().fadeTime = 1;
        prefab.SetActive(false);
        return prefab;
    }

    // A number display with the ten digit sprites and an inactive digit prefab.
    private static GameObject Display(string name, float x, float y)
    {
        NumberDisplay display = Make(name, x, y, null).AddComponent<NumberDisplay>();
        // Index i holds the sprite named after digit i, so numbers[3] is named "3".
        display.numbers = new Sprite[10];
        for (int i = 0; i < 10; ++i)
        {
            display.numbers[i] = new Sprite(i.ToString());
        }
        // The digit prefab gets a renderer but no sprite and stays inactive, so neither it nor the
        // display object, which has no sprite either, appears on the printed screen.
        display.spriteDisplay = Make("Digit", 0, 0, null);
        display.spriteDisplay.AddComponent<SpriteRenderer>();
        display.spriteDisplay.SetActive(false);
        return display.gameObject;
    }
    #endregion
}
