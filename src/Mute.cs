using UnityEngine;

/// <summary>
/// Mute toggle, saved under the "Mute" preference.
/// </summary>
public class Mute : MonoBehaviour {

	public int CanMute;
	public  GameObject MuteOnText;
	public GameObject MuteOffText;

	private int IsMute;

	void Awake () {
		// Whenever the game start the state of mute and the text is checked from memory.
		MuteState ();
	}

	/// <summary>
	/// Runs in Awake, so the saved state is applied before other scripts' Start. A missing key
	/// reads as 0, which means unmuted.
	/// </summary>
	void MuteState()
	{
		// Save mute and check it whenver game start. If mute starts active music will be mute in the next scene 
		if (PlayerPrefs.GetInt ("Mute") == 1) {
			MuteOnText.SetActive (true);
			MuteOffText.SetActive (false);
			CanMute = 1;
			AudioListener.pause = true;
		} else {
			MuteOnText.SetActive (false);
			MuteOffText.SetActive (true);
			CanMute = 0;
			AudioListener.pause = false;
		}
	}

	// Use this for initialization
	void Start () {
	
		
	}
	// When this button is pressed.
	public void MuteButton(){
		// CanMute flips between 0 and 1. The new value is saved on every press.
		if (CanMute == 0) {
			AudioListener.pause = true;
			MuteOnText.SetActive (true);
			MuteOffText.SetActive (false);
			CanMute = 1;
			PlayerPrefs.SetInt ("Mute" ,CanMute);
		} else {
			AudioListener.pause = false;
			MuteOnText.SetActive (false);
			MuteOffText.SetActive (true);
			CanMute = 0;
			PlayerPrefs.SetInt ("Mute" ,CanMute);
		}
	}


	// Update is called once per frame
	void Update () {

		
	}
}
