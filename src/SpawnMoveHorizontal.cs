/*
 * Moves the object back and forth along x between its starting x minus and plus moveUnits, at
 * speed units per second. It reverses once it reaches or passes a bound, so it can go past a bound
 * by up to one frame's step.
 */
using UnityEngine;

public class SpawnMoveHorizontal : MonoBehaviour
{
    public float moveUnits;
    public float speed;

    private Vector3 initialLocation;
    private bool movingRight;

	// Use this for initialization
	void Start ()
    {
        initialLocation = this.transform.position;
        movingRight = true;
	}
	
	// Update is called once per frame
	void Update ()
    {
        Vector3 trans = this.transform.position;

        if (movingRight)
        {
            trans.x += speed * Time.deltaTime;

            if (trans.x >= (initialLocation.x + moveUnits))
            {
                movingRight = false;
            }
        }
        else
        {
            trans.x -= speed * Time.deltaTime;

            if (trans.x <= (initialLocation.x - moveUnits))
            {
                movingRight = true;
            }
        }

        this.transform.position = trans;
	}
}
