using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Back-key menu. It pauses time and, in the GamePlay scene, stops the player's sound.
/// </summary>
public class MenuAppear : MonoBehaviour {
	
	public string bundleId; 
	private Level1Complete player;
	public GameObject menu;
	void Start () {
		menu.SetActive (false);
		
		if (SceneManager.GetActiveScene().name == "GamePlay") {
			// The player is only looked up in GamePlay. Every later use checks the scene name
			// first, so player is never touched in other scenes.
			player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Level1Complete> ();
		}
	}
		public void Update () {

		if(Input.GetKeyDown("escape"))
		{
		// Menu for when back key is pressed.
			menu.SetActive (true);
			if (SceneManager.GetActiveScene().name == "GamePlay") {
				player.SoundManager (false);
			}
			// TO Stop the game.
			Time.timeScale = 0;
		}
	}
	// For application to stop.
	public void ClickExit()
	{
		Application.Quit();
	}
	//When no button is clicked.
	public void Nobutton(){
		menu.SetActive (false);
		if (SceneManager.GetActiveScene().name == "GamePlay") {
			player.SoundManager (true);
		}
		// Again activate the game after the no button is pressed.
		Time.timeScale = 1;
	}


	//When Yes button is clicked.
	public void RateUrl(){
	Application.OpenURL("https://play.google.com/store/apps/details?id=" + bundleId);
		if (SceneManager.GetActiveScene().name == "GamePlay") {
			player.SoundManager (true);
		}
		// Again activate the game after the yes button is pressed.
		Time.timeScale = 1;

	}
}
