using UnityEngine;
using System.Collections;
using EVP;
using UnityEngine.UI;

/// <summary>
/// Pre-race countdown. The car is kinematic and its controller and timer are off until "Go".
/// </summary>
public class StartCount : MonoBehaviour {
	public Text GuiTextCount  ;
	public int countMax;
	private int countDown;
	// To disable car script.
	private VehicleController CarController;
	private TimerReduce LevelTimer;

	public Text GoGuiText;
	public Text Thief;
	public GameObject Controls;
	private bool Rigid;

	// Use this for initialization
	void Start () {
	// To Make the CountDown texty active.
		GuiTextCount.enabled = true;
		GoGuiText.enabled = false;
		Thief.enabled = true;
	// To start game. Starts a coroutine first.
		StartCoroutine(GameStart());
		Controls.SetActive (false);
		// This overwrites the Rigid set by the coroutine with the current kinematic state, which
		// is true.
		Rigid = GetComponent<Rigidbody> ().isKinematic;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	// Coroutine delay countdown.
	IEnumerator GameStart()
	{
	// Get the script of car which is attached.
		CarController = GetComponent<VehicleController> ();
		// Get the TImer object and its script using tag.
		LevelTimer = GameObject.FindGameObjectWithTag ("Level").GetComponent<TimerReduce> ();

		// To disable the timer script.
		LevelTimer.enabled = false;
		// To disable the car script also.
		CarController.enabled = false;
		Rigid = true;
		GetComponent<Rigidbody> ().isKinematic = Rigid;
	// Countdown texts.
		countDown = countMax;
		// Each count lasts 2 seconds. With countMax 3 that makes 6 seconds, then 1.5 seconds of
		// "Go".
		while(countDown > 0)
		{
		// Text change according to the Timer.
			GuiTextCount.text = countDown.ToString();
			yield return new WaitForSeconds(2);
			countDown--;
		}
		// After the loop, countDown is at most 0, so this branch runs every time.
		if (countDown < 0.5) {
		// Disable count down text and enable Go Text.
			GuiTextCount.enabled = false;
			GoGuiText.enabled = true;
			yield return new WaitForSeconds (1.5f);
		}

		GoGuiText.enabled = false;
		Thief.enabled = false;
		Controls.SetActive (true);
		Rigid = false;
		GetComponent<Rigidbody> ().isKinematic = Rigid;

		// To enable car script again and to activate the timer again.
		CarController.enabled = true;
		LevelTimer.enabled = true;
	}
}
