/*
 * Runs the tap game. It alternates a waiting phase and a spawn phase, filling spawn points with
 * Enemy or Friend prefabs as each wave starts and despawning leftovers as it ends, while a
 * separate timer shortens both phases. TapKill reports back through AddKill and AddMiss; kills
 * update the NumberDisplay score. The third miss saves the last and best scores to PlayerPrefs and
 * loads the "end" scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawnEnemies : MonoBehaviour
{
    #region Highscores
    private const string HIGHSCORE = "highscore";
    private const string LASTSCORE = "lastscore";
    #endregion

    #region Member Variables- Spawning
    public List<GameObject> spawnLocations;
    public GameObject Enemy;
    public GameObject Friend;
    private int numEnemies;

    public float enemyChance;
    public float friendChance;

    private bool spawnState;
    public float spawnFreq;
    public float waitFreq;

    public float spawnChange;
    public float waitChange;
    public float spawnMin;
    public float waitMin;

    private float spawnTimer;
    private float waitTimer;
    #endregion

    #region Member Variables- Misses/Kills
    public List<GameObject> hitMiss;
    private int misses;
    private int kills;
    public Sprite miss;
    #endregion

    #region Member Variables- Difficulty Scaling
    private int difficulty;
    private float difficultyTimer;
    public float difficultyFreq;
    #endregion

    #region Member Variables- Sound
    public AudioClip killSound;
    public AudioClip missSound;
    public AudioClip spawnSound;
    #endregion

    #region Member Variables- Number Display
    public GameObject numberDisplay;
    private NumberDisplay numberDisplayScript;
    #endregion

    // Use this for initialization
	void Start ()
    {
        numEnemies = 0;

        spawnTimer = 0;
        // Starting the wait timer at 2 shortens the first wait: with waitFreq 3, the first wave
        // spawns after 1 second.
        waitTimer = 2;
        spawnState = false;

        misses = 0;
        kills = 0;

        difficulty = 0;
        difficultyTimer = 0;

        numberDisplayScript = numberDisplay.GetComponent<NumberDisplay>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Spawning
        if (spawnState)
        {
            spawnTimer += Time.deltaTime;
            if (spawnTimer >= spawnFreq)
            {
                spawnTimer = 0;
                Despawn();
                spawnState = false;
            }   
        }
        else
        {
            waitTimer += Time.deltaTime;
            if (waitTimer >= waitFreq)
            {
                waitTimer = 0;
                Spawn();
                spawnState = true;
            }
        }

        // Difficulty Scaling
        difficultyTimer += Time.deltaTime;
        if (difficultyTimer > difficultyFreq)
        {
            // The first tick only moves difficulty from 0 to 1, which switches Spawn from its
            // fixed two-enemy opening to random waves. Later ticks shorten both phases: with
            // spawnFreq 2, spawnChange 0.5 and spawnMin 1, the spawn phase goes 2, 1.5, 1 and then
            // stays at 1.
            if (difficulty > 0)
            {
                spawnFreq -= spawnChange;
                if (spawnFreq < spawnMin) { spawnFreq = spawnMin; }

                waitFreq -= waitChange;
                if (waitFreq < waitMin) { waitFreq = waitMin; }
            }

            difficulty++;
            difficultyTimer = 0;
        }
	}

    #region Public Functions
    // Adds a miss to the miss counter
    public void AddMiss()
    {
        AudioSource.PlayClipAtPoint(missSound, Vector3.zero);

        // hitMiss holds one marker per allowed miss, and only the first three are changed, so
        // later misses never index past them.
        if (misses < 3)
        {
            hitMiss[misses].transform.GetComponent<SpriteRenderer>().sprite = miss;
        }

        ++misses;

        if (misses >= 3)
        {
            SaveScore();
            Application.LoadLevel("end");
        }
    }

    // Adds a kill to the score for double kills if not all enemies have been cleared
    public void AddKill()
    {
        AudioSource.PlayClipAtPoint(killSound, Vector3.zero);

        --numEnemies;
        if (numEnemies == 0)
        {
            // Setting the timer to spawnFreq makes the next Update end the wave at once. Clearing
            // every enemy therefore skips the rest of the spawn phase, and any remaining friends
            // are despawned without a miss.
            spawnTimer = spawnFreq;
        }
        kills++;
        numberDisplayScript.NumberToDisplay = kills;
    }

    public int GetKillCount()
    {
        return kills;
    }
    #endregion Public Functions

    #region Private Functions
    // Instantiates a character based on a type and a spawn point
    void SpawnCharacter(GameObject type, GameObject spawn)
    {
        GameObject character = (GameObject)Instantiate(type, spawn.transform.position, Quaternion.identity);
        // Despawn finds each character through this parent link, by reading childCount.
        character.transform.parent = spawn.transform;
        character.transform.rotation = spawn.transform.rotation;
    }

    // Spawns characters at the start of a spawn wave
    void Spawn()
    {
        AudioSource.PlayClipAtPoint(spawnSound, Vector3.zero);

        if (difficulty == 0)
        {
            int neighbour;
            int pos;
            pos = Random.Range(0, spawnLocations.Count);
            neighbour = pos + 1;
            // The opening wave puts its two enemies on adjacent points: the next index, or the
            // previous one when pos is the last index.
            if (neighbour >= spawnLocations.Count) { neighbour = pos - 1; }

            SpawnCharacter(Enemy, spawnLocations[pos]);
            SpawnCharacter(Enemy, spawnLocations[neighbour]);
            numEnemies = 2;
        }
        else
        {
            foreach (GameObject go in spawnLocations)
            {
                float num = Random.Range(0.0f, 1.0f);
                // A roll at or below enemyChance spawns an enemy, and a roll at or above
                // friendChance spawns a friend. Any roll between leaves the point empty: with 0.3
                // and 0.8, a roll of 0.5 spawns nothing.
                if (num <= enemyChance)
                {
                    SpawnCharacter(Enemy, go);
                    numEnemies++;
                }
                else if (num >= friendChance)
                {
                    SpawnCharacter(Friend, go);
                }
            }
        }
    }

    // Despawns any remaining characters at the end of a spawn wave
    void Despawn()
    {
        numEnemies = 0;
        foreach (GameObject go in spawnLocations)
        {
            if (go.transform.childCount > 0)
            {
                GameObject character = go.transform.GetChild(0).gameObject;

                // Only the first child is checked. TapKill detaches tapped characters, so an enemy
                // still parented here was never tapped and counts as a miss.
                if (character.CompareTag("Enemy")) { AddMiss(); }

                TapKill tap = character.GetComponent<TapKill>();
                // Marking the character killed stops TapKill from accepting a tap during the 0.15
                // second despawn delay.
                tap.SetKill(true);
                tap.Despawn();
            }
        }
    }

    // Save the current score for the end screen
    private void SaveScore()
    {
        int highscore = GetInteger(HIGHSCORE);

        this.SaveInteger(LASTSCORE, kills);
        if (kills > highscore)
        {
            this.SaveInteger(HIGHSCORE, kills);
        }

        PlayerPrefs.Save();
    }

    private int GetInteger(string key)
    {
        // A missing key, or a stored value of -1, reads as 0.
        if (PlayerPrefs.HasKey(key) && PlayerPrefs.GetInt(key, -1) != -1) return PlayerPrefs.GetInt(key);
        else return 0;
    }

    private void SaveInteger(string key, int number)
    {
        PlayerPrefs.SetInt(key, number);
    }
    #endregion Private Functions
}
