/*
 * Lets a spawned character be tapped once. A touch on its collider reports a miss to the
 * SpawnEnemies on the "GameController" object if the character is tagged Friend, and a kill
 * otherwise; it then plays the "dead" animation and destroys the character shortly after.
 */
using UnityEngine;

public class TapKill : MonoBehaviour
{
    SpawnEnemies mainScript;
    private bool killed;
    private Animator animator;

	// Use this for initialization
	void Start ()
    {
        mainScript = GameObject.FindGameObjectWithTag("GameController").GetComponent<SpawnEnemies>();
        killed = false;
        animator = (Animator)GetComponent("Animator");
	}

    public void SetKill(bool b)
    {
        killed = b;
    }

    public void Despawn()
    {
        Destroy(this.gameObject, 0.15f);
        animator.SetBool("despawn", true);
    }

	// Update is called once per frame
	void Update ()
    {
	    foreach (Touch touch in Input.touches)
        {
            // Touch on Screen
            if (touch.phase == TouchPhase.Began && !killed)
            {
                Vector3 point = Camera.main.ScreenToWorldPoint(touch.position);
                Vector2 v2 = new Vector2(point.x, point.y);

                // Button Touched
                if (collider2D == Physics2D.OverlapPoint(v2))
                {
                    if (this.CompareTag("Friend")) { mainScript.AddMiss(); }
                    else { mainScript.AddKill(); }
                    
                    animator.SetBool("dead", true);

                    this.SetKill(true);
                    // Detaching the character from its spawn point stops Despawn from finding it
                    // during the 0.1 second delay and counting it again.
                    this.transform.parent = null;
                    Destroy(this.gameObject, 0.1f);
                }
            }
        }
	}
}
