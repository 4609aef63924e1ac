using UnityEngine;

public class playSoundOnLoad : MonoBehaviour
{
    public AudioClip gameOverSound;

	/// <summary>
	/// Plays gameOverSound at the world origin whenever a scene finishes loading.
	/// </summary>
	void OnLevelWasLoaded ()
    {
        AudioSource.PlayClipAtPoint(gameOverSound, Vector3.zero);
	}
}
