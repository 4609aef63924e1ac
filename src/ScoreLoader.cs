/*
 * On scene start, copies the saved high score and last score from PlayerPrefs into the
 * NumberDisplay on each assigned object, showing 0 when none is saved.
 */
using UnityEngine;

public class ScoreLoader : MonoBehaviour
{
  private const string HIGHSCORE = "highscore";
  private const string LASTSCORE = "lastscore";

  public GameObject highScoreNumberDisplay;
  public GameObject yourScoreNumberDisplay;

  private void UpdateScore(GameObject o, string key)
  {
    NumberDisplay numberDisplay = o.GetComponent<NumberDisplay>();
    // An object without a NumberDisplay is skipped.
    if (numberDisplay)
    {
      numberDisplay.NumberToDisplay = GetInteger(key);
    }
  }

  private void Start()
  {
    UpdateScore(highScoreNumberDisplay, HIGHSCORE);
    UpdateScore(yourScoreNumberDisplay, LASTSCORE);
  }

  private int GetInteger(string key)
  {
    int result;

    if (PlayerPrefs.HasKey(key))
    {
      // A stored value of -1 counts as no score and shows 0.
      if (PlayerPrefs.GetInt(key, -1) != -1)
      {
        result = PlayerPrefs.GetInt(key);
      }
      else
      {
        result = 0;
      }
    }
    else
    {
      result = 0;
    }

    return result;
  }
}
