using UnityEngine;

public class AutoRotate : MonoBehaviour
{
    /// <summary>
    /// Euler angles in degrees per second for each axis.
    /// </summary>
    public Vector3 rotation;

	// Update is called once per frame
	void Update()
    {
        transform.Rotate(rotation * Time.deltaTime);
	}
}
