/*
 * Loads the "Test" scene when a touch begins over this object's 2D collider, using the touch's
 * world-space position.
 */
using UnityEngine;

public class TapToChangeScene : MonoBehaviour
{
	// Update is called once per frame
	void Update ()
    {
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                Vector3 point = Camera.main.ScreenToWorldPoint(touch.position);
                Vector2 v2 = new Vector2(point.x, point.y);

                if (collider2D == Physics2D.OverlapPoint(v2))
                {
                    Application.LoadLevel("Test");
                }
            }
        }
	}
}
