/*
 * Swings the object around the position that rotatePivot had at Start, turning speed degrees per
 * second about the z axis and reversing every flipTimer seconds.
 */
using UnityEngine;

public class SpawnMoveRotate : MonoBehaviour
{
    public GameObject rotatePivot;
    private Vector3 pivot;
    private Vector3 positiveRotation;
    private Vector3 negativeRotation;
    public float speed;

    public float flipTimer;
    public bool rotateRight;
    private float flipCount;

	// Use this for initialization
	void Start ()
    {
        pivot = rotatePivot.transform.position;
        positiveRotation = new Vector3(0,0,1);
        negativeRotation = new Vector3(0,0,-1);
        // Starting halfway through the period makes the first swing half as long, so the motion is
        // even on both sides of the start; with flipTimer 2, the first reversal comes after 1
        // second and the rest every 2.
        flipCount = flipTimer / 2;
	}
	
	// Update is called once per frame
	void Update ()
    {
        flipCount += Time.deltaTime;

        if (flipCount > flipTimer)
        {
            rotateRight = !rotateRight;
            flipCount = 0;
        }

        if (this.rotateRight)
        {
            this.transform.RotateAround(pivot, this.positiveRotation, this.speed * Time.deltaTime);
        }
        else
        {
            
            this.transform.RotateAround(pivot, this.negativeRotation, this.speed * Time.deltaTime);
        }
	}
}
