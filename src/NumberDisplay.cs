/*
 * Shows an integer as a row of digit sprites. Setting NumberToDisplay destroys the sprites of the
 * previous value and instantiates one copy of spriteDisplay per decimal digit, each given the
 * matching entry of numbers. The stack keeps the spawned copies so the next redraw removes exactly
 * them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NumberDisplay : MonoBehaviour
{
    #region Member Variables
    private int numberToDisplay;
    public Sprite[] numbers;
    public GameObject spriteDisplay;
    private Stack<GameObject> currentDisplay;
    #endregion

    public int NumberToDisplay
    {
        set
        {
            // The setter can run before Start, so it creates the stack itself; Start then finds it
            // non-null and skips drawing 0.
            if (currentDisplay == null) { currentDisplay = new Stack<GameObject>(); }
            numberToDisplay = value;
            RedrawNumbers();
        }
        get
        {
            return this.numberToDisplay;
        }
    }

	// Use this for initialization
	void Start ()
    {
        if (currentDisplay == null)
        {
            currentDisplay = new Stack<GameObject>();
            numberToDisplay = 0;

            RedrawNumbers();
        }
	}

    #region Setting Numbers
    private void RemoveAll()
    {
        int numberOfElements = currentDisplay.Count;
        for (int i = 0; i < numberOfElements; ++i)
        {
            Debug.Log("Removing " + i);

            GameObject sprite = currentDisplay.Pop();
            Destroy(sprite);
        }
    }

    private void RedrawNumbers()
    {
        RemoveAll();

        string stringNumber = numberToDisplay.ToString();

        for (int i = 0; i< stringNumber.Length; ++i)
        {
            GameObject sprite = (GameObject)Instantiate(spriteDisplay, transform.position, Quaternion.identity);
            // Subtracting '0' turns a digit character into 0 to 9, so numbers must hold the
            // sprites in digit order; for 42 this picks numbers[4] and then numbers[2].
            sprite.transform.GetComponent<SpriteRenderer>().sprite = numbers[stringNumber[i]-'0'];
            Vector3 position = sprite.transform.position;
            position.x += i*0.5f;
            sprite.transform.position = position;

            currentDisplay.Push(sprite);
        }
    }

    #endregion
}
