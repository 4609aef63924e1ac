using UnityEngine;

public class AutoMove : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        Vector3 translation = transform.position;
        // Moves right at one world unit per second, independent of frame rate.
        translation.x += 1.0f * Time.deltaTime;
        transform.position = translation;
	}
}
