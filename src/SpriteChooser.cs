/*
 * Gives this object's SpriteRenderer a random sprite from images at Start; an empty list leaves
 * the sprite as it is.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteChooser : MonoBehaviour
{
    public List<Sprite> images;

	// Use this for initialization
	void Start ()
    {
        SpriteRenderer rend = GetComponent<SpriteRenderer>();
        int rand = Random.Range(0, images.Count);

        if (rend && rand < images.Count)
        {
            rend.sprite = images[rand];
        }
    }
}
