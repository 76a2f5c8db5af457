using UnityEngine;

/// <summary>
/// The player's level script. The back-key menu switches the player's sound with it.
/// </summary>
public class Level1Complete : MonoBehaviour {

	// Turns the player's own AudioSource on or off.
	public void SoundManager(bool on)
	{
		GetComponent<AudioSource> ().enabled = on;
	}
}
