using UnityEngine;

/// <summary>
/// Fades the sprite's alpha towards zero and destroys the object after fadeTime seconds.
/// </summary>
public class SparkFade : MonoBehaviour
{
    private SpriteRenderer rend;
    public float fadeTime;

	// Use this for initialization
	void Start ()
    {
        rend = (SpriteRenderer)gameObject.renderer;
        Destroy(gameObject, fadeTime);
	}
	
	// Update is called once per frame
	void Update ()
    {
        Color col = rend.color;
        // Higher fadeTime fades faster per frame while also living longer.
        col.a = Mathf.Lerp(col.a, 0, fadeTime * Time.deltaTime);
        rend.color = col;
	}
}
