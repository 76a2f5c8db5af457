/*
 * Shows each of 20 level buttons in its unlocked or locked form, based on progress saved in
 * PlayerPrefs. Start copies the keys "SavedLevel1" to "SavedLevel20" into the LevelReached fields
 * once. Update then sets the paired GameObjects active or inactive every frame from those fields.
 * Level 1 is always shown unlocked. Level N+1 opens only when the value for level N equals N, and
 * it is shown locked when that value is 0.
 */
using UnityEngine;

public class LevelUnlocker : MonoBehaviour {

	/// <summary>
	/// Each level has an Unlocked and a Locked object. Update sets one of a pair active and the
	/// other inactive, except when a saved value matches neither tested case.
	/// </summary>
	public GameObject Level1Unlocked;
	public GameObject Level1Locked;

	public GameObject Level2Unlocked;
	public GameObject Level2Locked;

	public GameObject Level3Unlocked;
	public GameObject Level3Locked;

	public GameObject Level4Unlocked;
	public GameObject Level4locked;

	public GameObject Level5Unlocked;
	public GameObject Level5locked;

	public GameObject Level6Unlocked;
	public GameObject Level6Locked;

	public GameObject Level7Unlocked;
	public GameObject Level7Locked;

	public GameObject Level8Unlocked;
	public GameObject Level8Locked;

	public GameObject Level9Unlocked;
	public GameObject Level9locked;

	public GameObject Level10Unlocked;
	public GameObject Level10locked;

	public GameObject Level11Unlocked;
	public GameObject Level11locked;

	public GameObject Level12Unlocked;
	public GameObject Level12locked;

	public GameObject Level13Unlocked;
	public GameObject Level13locked;

	public GameObject Level14Unlocked;
	public GameObject Level14locked;

	public GameObject Level15Unlocked;
	public GameObject Level15locked;

	public GameObject Level16Unlocked;
	public GameObject Level16locked;

	public GameObject Level17Unlocked;
	public GameObject Level17locked;

	public GameObject Level18Unlocked;
	public GameObject Level18locked;

	public GameObject Level19Unlocked;
	public GameObject Level19locked;

	public GameObject Level20Unlocked;
	public GameObject Level20locked;

	/// <summary>
	/// Holds saved progress per level, copied from PlayerPrefs in Start. Update reads only these
	/// fields, so a save made later in this scene shows here only once a field changes or the scene
	/// starts again.
	/// </summary>
	public int LevelReached1 , LevelReached2 , LevelReached3 , LevelReached4 , LevelReached5 ,LevelReached6 , LevelReached7 , LevelReached8 , LevelReached9 , LevelReached10 , 

	LevelReached11,LevelReached12,LevelReached13,LevelReached14,LevelReached15,LevelReached16,LevelReached17,LevelReached18,LevelReached19,LevelReached20;
	// Use this for initialization
	void Start () {
		// Used for saving.
		LevelReached1 = PlayerPrefs.GetInt ("SavedLevel1");
		// PlayerPrefs.GetInt returns 0 for a missing key, so on a first run every level reads as
		// not reached and every level after the first is shown locked.
		LevelReached2 = PlayerPrefs.GetInt ("SavedLevel2");
		LevelReached3 = PlayerPrefs.GetInt ("SavedLevel3");
		LevelReached4 = PlayerPrefs.GetInt ("SavedLevel4");
		LevelReached5 = PlayerPrefs.GetInt ("SavedLevel5");
		LevelReached6 = PlayerPrefs.GetInt ("SavedLevel6");
		LevelReached7 = PlayerPrefs.GetInt ("SavedLevel7");
		LevelReached8 = PlayerPrefs.GetInt ("SavedLevel8");
		LevelReached9 = PlayerPrefs.GetInt ("SavedLevel9");
		LevelReached10 = PlayerPrefs.GetInt ("SavedLevel10");

		LevelReached11 = PlayerPrefs.GetInt ("SavedLevel11");
		LevelReached12 = PlayerPrefs.GetInt ("SavedLevel12");
		LevelReached13 = PlayerPrefs.GetInt ("SavedLevel13");
		LevelReached14 = PlayerPrefs.GetInt ("SavedLevel14");
		LevelReached15 = PlayerPrefs.GetInt ("SavedLevel15");
		LevelReached16 = PlayerPrefs.GetInt ("SavedLevel16");
		LevelReached17 = PlayerPrefs.GetInt ("SavedLevel17");
		LevelReached18= PlayerPrefs.GetInt ("SavedLevel18");
		LevelReached19 = PlayerPrefs.GetInt ("SavedLevel19");
		LevelReached20 = PlayerPrefs.GetInt ("SavedLevel20");

	}
	
	// Update is called once per frame
	void Update () {
		// Both branches keep level 1 unlocked; only level 2 changes, opening when SavedLevel1
		// holds 1 and locking when it holds 0.
		if (LevelReached1 == 1) {
			Level1Unlocked.SetActive(true);
			Level1Locked.SetActive (false);
			Level2Unlocked.SetActive(true);
			Level2Locked.SetActive (false);
			
		} else if(LevelReached1 == 0){
			Level1Unlocked.SetActive(true);
			Level1Locked.SetActive (false);
			Level2Unlocked.SetActive(false);
			Level2Locked.SetActive (true);
		}

		// Level 3
		if (LevelReached2 == 2) {
			// The same test holds from here on: level N+1 opens when LevelReachedN equals N. For
			// example, SavedLevel2 = 2 opens level 3, while SavedLevel2 = 1 matches neither branch
			// and leaves the level 3 objects as they already were.
			Level3Unlocked.SetActive(true);
			Level3Locked.SetActive (false);
		} else if(LevelReached2 == 0){
			// Because Update applies this every frame, setting the field back to 0 relocks the
			// level on the next frame, even if it was shown open before.
			Level3Unlocked.SetActive(false);
			Level3Locked.SetActive (true);
		}

		// Level 4
		if (LevelReached3 == 3) {
			Level4Unlocked.SetActive(true);
			Level4locked.SetActive (false);
		} else if(LevelReached3 == 0){
			Level4Unlocked.SetActive(false);
			Level4locked.SetActive (true);
		}

		// Level 5
		if (LevelReached4 == 4) {
			Level5Unlocked.SetActive(true);
			Level5locked.SetActive (false);
		} else if(LevelReached4 == 0){
			Level5Unlocked.SetActive(false);
			Level5locked.SetActive (true);
		}

		// Level 6
		if (LevelReached5 == 5) {
			Level6Unlocked.SetActive(true);
			Level6Locked.SetActive (false);
		} else if(LevelReached5 == 0){
			Level6Unlocked.SetActive(false);
			Level6Locked.SetActive (true);
		}

		// Level 7
		if (LevelReached6 == 6) {
			Level7Unlocked.SetActive(true);
			Level7Locked.SetActive (false);
		} else if(LevelReached6 == 0){
			Level7Unlocked.SetActive(false);
			Level7Locked.SetActive (true);
		}


		// level 8
		if (LevelReached7 == 7) {
			Level8Unlocked.SetActive(true);
			Level8Locked.SetActive (false);
		} else if(LevelReached7 == 0){
			Level8Unlocked.SetActive(false);
			Level8Locked.SetActive (true);
		}

		// Level 9
		if (LevelReached8 == 8) {
			Level9Unlocked.SetActive(true);
			Level9locked.SetActive (false);
		} else if(LevelReached8 == 0){
			Level9Unlocked.SetActive(false);
			Level9locked.SetActive (true);
		}

		// Level 10
		if (LevelReached9 == 9) {
			Level10Unlocked.SetActive(true);
			Level10locked.SetActive (false);
		} else if(LevelReached9 == 0){
			Level10Unlocked.SetActive(false);
			Level10locked.SetActive (true);
		}

		// Level 11
		if (LevelReached10 == 10) {
			// The tested value grows with the level, so level 11 needs SavedLevel10 to hold 10,
			// not 1. A value of 1 stored under SavedLevel10 leaves the level 11 pair untouched.
			Level11Unlocked.SetActive(true);
			Level11locked.SetActive (false);
		} else if(LevelReached10 == 0){
			Level11Unlocked.SetActive(false);
			Level11locked.SetActive (true);
		}

		// Level 12
		if (LevelReached11 == 11) {
			Level12Unlocked.SetActive(true);
			Level12locked.SetActive (false);
		} else if(LevelReached11 == 0){
			Level12Unlocked.SetActive(false);
			Level12locked.SetActive (true);
		}

		// Level 13
		if (LevelReached12 == 12) {
			Level13Unlocked.SetActive(true);
			Level13locked.SetActive (false);
		} else if(LevelReached12 == 0){
			Level13Unlocked.SetActive(false);
			Level13locked.SetActive (true);
		}


		// Level 14
		if (LevelReached13 == 13) {
			Level14Unlocked.SetActive(true);
			Level14locked.SetActive (false);
		} else if(LevelReached13 == 0){
			Level14Unlocked.SetActive(false);
			Level14locked.SetActive (true);
		}

		// Level 15
		if (LevelReached14 == 14) {
			Level15Unlocked.SetActive(true);
			Level15locked.SetActive (false);
		} else if(LevelReached14 == 0){
			Level15Unlocked.SetActive(false);
			Level15locked.SetActive (true);
		}

		// Level 16
		if (LevelReached15 == 15) {
			Level16Unlocked.SetActive(true);
			Level16locked.SetActive (false);
		} else if(LevelReached15 == 0){
			Level16Unlocked.SetActive(false);
			Level16locked.SetActive (true);
		}

		// Level 17
		if (LevelReached16 == 16) {
			Level17Unlocked.SetActive(true);
			Level17locked.SetActive (false);
		} else if(LevelReached16 == 0){
			Level17Unlocked.SetActive(false);
			Level17locked.SetActive (true);
		}

		// Level 18
		if (LevelReached17 == 17) {
			Level18Unlocked.SetActive(true);
			Level18locked.SetActive (false);
		} else if(LevelReached17 == 0){
			Level18Unlocked.SetActive(false);
			Level18locked.SetActive (true);
		}

		// Level 19
		if (LevelReached18 == 18) {
			Level19Unlocked.SetActive(true);
			Level19locked.SetActive (false);
		} else if(LevelReached18 == 0){
			Level19Unlocked.SetActive(false);
			Level19locked.SetActive (true);
		}

		// Level 20
		if (LevelReached19 == 19) {
			// Level 20 is the last pair; it opens when SavedLevel19 holds 19 and locks when it
			// holds 0.
			Level20Unlocked.SetActive(true);
			Level20locked.SetActive (false);
		} else if(LevelReached19 == 0){
			Level20Unlocked.SetActive(false);
			Level20locked.SetActive (true);
		}
		
	}

}
