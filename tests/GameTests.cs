/*
 * Drive the "Test" scene frame by frame and check spawning, scoring, sparks and the moving spawn
 * points. Most tests tune spawner or spark fields right after Load, before the first frame runs
 * Start. The waits add up, so a check after Wait(1.1f) and then Wait(2.8f) looks at 3.9 s after
 * the load.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void OpeningWaveIsTwoNeighbouringEnemiesAndEndsAfterSpawnFreq()
    {
        Host.Load("Test");
        Host.Wait(1.1f);
        List<GameObject> spawns = Host.Spawner().spawnLocations;
        List<GameObject> enemies = Host.All("Enemy(Clone)");
        Assert.Equal(2, enemies.Count);
        int first = spawns.IndexOf(enemies[0].transform.parent.gameObject);
        // The two enemies' parents are spawn locations whose indices differ by one, so they stand
        // side by side, three units apart.
        Assert.Equal(1, Math.Abs(first - spawns.IndexOf(enemies[1].transform.parent.gameObject)));
        Assert.Equal(new string[] { "spawn" }, AudioSource.played);

        // The wave is still present 3.9 s after the load and gone by 4.3 s, about spawnFreq (3)
        // after it came.
        Host.Wait(2.8f);
        Assert.Equal(2, Host.All("Enemy(Clone)").Count);
        Host.Wait(0.4f);
        Assert.Empty(Host.All("Enemy(Clone)"));
    }

    [Fact]
    public void TappedEnemyScoresAndGoesAndClearingTheWaveEndsItEarly()
    {
        Host.Load("Test");
        Host.Wait(1.1f);
        List<GameObject> enemies = Host.All("Enemy(Clone)");
        Host.Tap(enemies[0]);
        Assert.Equal(new string[] { "spawn", "kill" }, AudioSource.played);
        Assert.Equal("1", Host.Number(4));
        Host.Wait(0.1f);
        // Assert.False uses Object's bool conversion, which is false once the object is destroyed;
        // removal happens at the end of a frame, hence the short wait.
        Assert.False(enemies[0]);
        Assert.True(enemies[1]);

        // The next wave comes waitFreq after the last kill, before the first one would have ended.
        Host.Tap(enemies[1]);
        Host.Wait(3.1f);
        Assert.Equal("2", Host.Number(4));
        Assert.Equal("hit", Host.Marker(0));
        Assert.Equal(2, Host.All("Enemy(Clone)").Count);
    }

    [Fact]
    public void TappedFriendIsAMissAndFriendsLeftAreNot()
    {
        Host.Load("Test");
        SpawnEnemies spawner = Host.Spawner();
        spawner.difficultyFreq = 0.9f;
        spawner.enemyChance = -1;
        spawner.friendChance = 0;
        Host.Wait(1.1f);
        List<GameObject> friends = Host.All("Friend(Clone)");
        // Five friends, one for each spawn location.
        Assert.Equal(5, friends.Count);
        Host.Tap(friends[0]);
        Assert.Equal("miss", Host.Marker(0));

        Host.Wait(3);
        Assert.Empty(Host.All("Friend(Clone)"));
        Assert.Equal("hit", Host.Marker(1));
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(5, 5)]
    public void EscapedEnemiesAreMissesAndTheThirdEndsTheGame(int highBefore, int highAfter)
    {
        Host.Load("Test");
        // Tapping one enemy scores 1, so a high score of 0 becomes 1 while a high score of 5 stays
        // 5; lastscore is that 1.
        PlayerPrefs.SetInt("highscore", highBefore);
        Host.Spawner().difficultyFreq = 5;
        Host.Spawner().enemyChance = 1;
        Host.Wait(1.1f);
        Host.Tap(Host.All("Enemy(Clone)")[0]);
        Host.Wait(3);
        Assert.Equal("miss", Host.Marker(0));
        Assert.Equal("hit", Host.Marker(1));

        // The next wave fills every location and all escape: the third miss ends the game, and the
        // misses past it have no marker.
        Host.Wait(6.2f);
        Assert.Equal("end", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("lastscore"));
        Assert.Equal(highAfter, PlayerPrefs.GetInt("highscore"));
    }

    [Fact]
    public void DifficultyRollsEveryLocationAndSpeedsUpFromTheSecondStep()
    {
        Host.Load("Test");
        SpawnEnemies spawner = Host.Spawner();
        spawner.difficultyFreq = 0.51f;
        spawner.enemyChance = 1;
        spawner.spawnMin = 2.6f;
        spawner.waitMin = 2.6f;
        Host.Wait(0.6f);
        // At 0.6 s the first difficulty step (difficultyFreq 0.51) has passed without changing the
        // rate.
        Assert.Equal(3, spawner.spawnFreq);

        Host.Wait(0.5f);
        Assert.Equal(5, Host.All("Enemy(Clone)").Count);
        // At the second step, 3 - spawnChange 0.25 gives 2.75 for both rates.
        Assert.Equal(2.75f, spawner.spawnFreq);
        Assert.Equal(2.75f, spawner.waitFreq);

        Host.Wait(0.5f);
        // At the third step, 2.75 - 0.25 = 2.5 is below the 2.6 minimum, so the minimum itself is
        // kept and the exact float comparison holds.
        Assert.Equal(2.6f, spawner.spawnFreq);
        Assert.Equal(2.6f, spawner.waitFreq);
    }

    [Fact]
    public void SparkBurstMakesSparksThatFadeAndGo()
    {
        Host.Load("Test");
        Spark spark = Host.Find("Sparker").GetComponent<Spark>();
        spark.min = 1;
        spark.max = 1;
        Animator animator = spark.GetComponent<Animator>();
        Host.Wait(1.1f);
        Assert.True(animator.GetBool("Spark"));
        List<GameObject> sparks = Host.All("SmallSpark(Clone)");
        Assert.NotEmpty(sparks);
        sparks.AddRange(Host.All("LargeSpark(Clone)"));
        // Rigidbody2D here only stores velocity, so these are the values the spark script set.
        Assert.NotEqual(0, sparks[0].rigidbody2D.velocity.x);
        foreach (GameObject one in sparks)
        {
            Assert.InRange(one.rigidbody2D.velocity.x, -5, 5);
            Assert.InRange(one.rigidbody2D.velocity.y, -5, 5);
        }

        Host.Wait(0.5f);
        Assert.False(animator.GetBool("Spark"));
        Assert.InRange(sparks[0].GetComponent<SpriteRenderer>().color.a, 0.1f, 0.9f);
        Host.Wait(0.5f);
        Assert.False(sparks[0]);
    }

    [Fact]
    public void SpawnPointsSlideAndSwingAndCarryTheirCharacters()
    {
        Host.Load("Test");
        Host.Spawner().difficultyFreq = 0.9f;
        Host.Spawner().enemyChance = 1;
        Transform slide = Host.Find("Spawn1").transform;
        Transform swing = Host.Find("Spawn3").transform;
        float slideMin = -3;
        float slideMax = -3;
        float swingMin = 3;
        float swingMax = 3;
        // 160 frames of 0.02 s make 3.2 s; in every frame the arm to the pivot must stay 2 long,
        // to three decimals.
        for (int i = 0; i < 160; ++i)
        {
            Host.Wait(0.02f);
            slideMin = Math.Min(slideMin, slide.position.x);
            slideMax = Math.Max(slideMax, slide.position.x);
            swingMin = Math.Min(swingMin, swing.position.x);
            swingMax = Math.Max(swingMax, swing.position.x);
            Vector3 arm = swing.position - Host.Find("Pivot").transform.position;
            Assert.Equal(2, Math.Sqrt(arm.x * arm.x + arm.y * arm.y), 3);
        }
        // One unit either side of the start; the swing turns at 30 degrees either side.
        Assert.InRange(slideMax, -2.01f, -1.97f);
        Assert.InRange(slideMin, -4.03f, -3.99f);
        Assert.InRange(swingMax, 3.97f, 4.02f);
        Assert.InRange(swingMin, 1.97f, 2.03f);
        // The first child, a character parented to the point, stays at its parent's world position
        // because Transform keeps positions relative to the parent.
        Assert.Equal(swing.position.x, swing.GetChild(0).position.x, 4);
        Assert.Equal(swing.position.y, swing.GetChild(0).position.y, 4);
        Assert.Equal(slide.position.x, slide.GetChild(0).position.x, 4);
    }

    [Fact]
    public void CharactersWearOneOfTheirImagesOrKeepTheirSpriteWithNone()
    {
        Host.Load("Test");
        Host.Wait(1.1f);
        GameObject enemy = Host.All("Enemy(Clone)")[0];
        // Contains compares Sprite references, since Sprite keeps Object's equality, so the copy
        // must wear one of the images instances, not the prefab's separate "enemy1".
        Assert.Contains(enemy.GetComponent<SpriteRenderer>().sprite, Host.Spawner().Enemy.GetComponent<SpriteChooser>().images);

        Host.Load("Test");
        Host.Spawner().Enemy.GetComponent<SpriteChooser>().images.Clear();
        Host.Wait(1.1f);
        enemy = Host.All("Enemy(Clone)")[0];
        // With no images, the copy keeps the sprite reference its renderer got from
        // MemberwiseClone, which is the prefab's own instance.
        Assert.Same(Host.Spawner().Enemy.GetComponent<SpriteRenderer>().sprite, enemy.GetComponent<SpriteRenderer>().sprite);
    }
}
