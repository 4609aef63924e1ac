/*
 * Plays spark bursts at random intervals. After a random wait between min and max seconds it sets
 * the animator's "Spark" flag. Every 0.2 seconds it then launches small and large spark prefabs,
 * until animCount seconds pass and the flag is cleared.
 */
using UnityEngine;

public class Spark : MonoBehaviour
{
    public GameObject smallSpark;
    public GameObject largeSpark;
    public float min;
    public float max;

    private float timer;
    private float countTo;

    private Animator animator;

    private bool sparks;
    private float sparkTimer;
    private float sparkCount;

    private float animTime;
    public float animCount;

	// Use this for initialization
	void Start ()
    {
        timer = 0;
        countTo = Random.Range(min, max);
        animator = GetComponent<Animator>();

        sparks = false;
        sparkTimer = 0;
        sparkCount = 0.2f;

        animTime = 0;
	}
	
	// Update is called once per frame
	void Update ()
    {
        timer += Time.deltaTime;
        sparkTimer += Time.deltaTime;
        animTime += Time.deltaTime;

        // Resetting animTime here starts the burst's duration. sparkTimer is not reset, so the
        // first volley can fire in this same frame if 0.2 seconds have already passed.
        if (timer > countTo)
        {
            countTo = Random.Range(min, max);
            timer = 0;
            sparks = true;
            animator.SetBool("Spark", true);
            animTime = 0;
        }

        if (sparks && sparkTimer >= sparkCount)
        {
            sparkTimer = 0;
            ShootSparks();
        }

        if (sparks && animTime > animCount)
        {
            sparks = false;
            animator.SetBool("Spark", false);
        }
	}

    void ShootSparks()
    {
        for (int i = 0; i < Random.Range(1, 3); ++i)
        {
            GameObject sparkInst;
            sparkInst = (GameObject)Instantiate(smallSpark, transform.position, Quaternion.identity);
            // Each spark gets a random vector with components from -1 to 1, scaled by a random
            // factor from 2 to 5, so both its direction and its speed vary.
            sparkInst.rigidbody2D.velocity = new Vector2(Random.Range(-1f, 1f), Random.Range(-1f, 1f)) * Random.Range(2f, 5f);

            sparkInst = (GameObject)Instantiate(largeSpark, transform.position, Quaternion.identity);
            sparkInst.rigidbody2D.velocity = new Vector2(Random.Range(-1f, 1f), Random.Range(-1f, 1f)) * Random.Range(2f, 5f);
        }
    }
}
