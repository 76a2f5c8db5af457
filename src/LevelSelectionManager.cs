/*
 * Turns a level button press into a level number, shows the loading panel, waits three seconds and
 * loads the GamePlay scene. selectLevel stores the number in Levelselected and starts
 * WaitForLoading. OnDisable then writes that number to PlayerPrefs under "LevelNo", and that write
 * also happens when the scene load tears this component down.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class LevelSelectionManager : MonoBehaviour
{
	/// <summary>
	/// Holds the chosen level: 1 to 20 after a matching button, or 0 if none was chosen, since
	/// Start resets it to 0.
	/// </summary>
	public int Levelselected;
	//Public GameObjects
	public GameObject SelectionPanel;
	public GameObject LoadingPanel;
	
    void Awake()
    {
   	}
	
	void Start ()
	{	
		SelectionPanel.SetActive (false);
		LoadingPanel.SetActive (false);	
		Levelselected = 0;
	}
	
	/// <summary>
	/// Maps the exact button name to its number, so "Level7" gives 7. The comparison is
	/// case-sensitive, and any other name leaves Levelselected unchanged and starts no loading.
	/// </summary>
	public void selectLevel(string name)
	{
		//Then change the Level according to button name.
		if (name == "Level1"){
			Levelselected = 1;
			StartCoroutine (WaitForLoading ());
		}
		
		else if(name == "Level2"){
			Levelselected=2;
			StartCoroutine (WaitForLoading ());
		}
		else if (name == "Level3") {
			Levelselected=3;
			StartCoroutine (WaitForLoading ());
		}
		else if (name=="Level4") {
			Levelselected=4;
			StartCoroutine (WaitForLoading ());
		}
		else if (name=="Level5") {
			Levelselected=5;
			StartCoroutine (WaitForLoading ());
		}
		else if (name=="Level6") {
			Levelselected=6;
			StartCoroutine (WaitForLoading ());
		}
		else if (name=="Level7") {
			Levelselected=7;
			StartCoroutine (WaitForLoading ());
		}
		else if (name=="Level8") {
			Levelselected=8;
			StartCoroutine (WaitForLoading ());
		}
		else if (name=="Level9") {
			Levelselected=9;
			StartCoroutine (WaitForLoading ());
		}
		else if (name=="Level10") {
			Levelselected=10;
			StartCoroutine (WaitForLoading ());
		}
		// Starts a second chain rather than continuing the first; because the names differ, at
		// most one branch across both chains can match.
		if (name == "Level11"){
			Levelselected = 11;
			StartCoroutine (WaitForLoading ());
		}
		else if(name == "Level12"){
			Levelselected=12;
			StartCoroutine (WaitForLoading ());
		}
		else if (name == "Level13") {
			Levelselected=13;
			StartCoroutine (WaitForLoading ());
		}
		else if (name=="Level14") {
			Levelselected=14;
			StartCoroutine (WaitForLoading ());
		}
		else if (name=="Level15") {
			Levelselected=15;
			StartCoroutine (WaitForLoading ());
		}
		else if (name=="Level16") {
			Levelselected=16;
			StartCoroutine (WaitForLoading ());
		}
		else if (name=="Level17") {
			Levelselected=17;
			StartCoroutine (WaitForLoading ());
		}
		else if (name=="Level18") {
			Levelselected=18;
			StartCoroutine (WaitForLoading ());
		}
		else if (name=="Level19") {
			Levelselected=19;
			StartCoroutine (WaitForLoading ());
		}
		else if (name=="Level20") {
			Levelselected=20;
			StartCoroutine (WaitForLoading ());
		}
	}

	/// <summary>
	/// Runs when the component is disabled or destroyed, so with no selection the saved value is
	/// the 0 set in Start.
	/// </summary>
	void OnDisable()
	{
		PlayerPrefs.SetInt ("LevelNo", Levelselected);
	}
	
	public void SelectionPanelActivate()
	{
		SelectionPanel.SetActive (true);

	}
	public void SelectionPanelDeactivate()
	{
		SelectionPanel.SetActive (false);
	}

	/// <summary>
	/// WaitForSeconds counts scaled time, so the three-second delay stretches, or stops, while
	/// Time.timeScale is lowered or zero.
	/// </summary>
	IEnumerator WaitForLoading()
	{
		LoadingPanel.SetActive (true);
		yield return new WaitForSeconds(3);
		SceneManager.LoadScene ("GamePlay");
	}
}
