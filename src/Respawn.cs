using UnityEngine;
using System.Collections;

/// <summary>
/// Respawns the car at a random spawn point after it falls into water.
/// </summary>
public class Respawn : MonoBehaviour {
	// TO spawn the player at different position.
	public GameObject[] spawnPoints;

	// GameObject for text to appear when you fall in water.
	public GameObject TextField;
	private bool canRespawn;
	public int randomNum = 0;

	// Use this for initialization
	void Start () {
		canRespawn = true;
		TextField.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
	// When player fall into water.
		if (col.gameObject.tag == "Water") {
		// Text appears about Respawing due to bad driving.
			TextField.SetActive (true);
		// to make sure one coroutine is called.
			if (canRespawn == true) {
				StartCoroutine (Respawning ());
				canRespawn = false;
			}
			}
	}

	IEnumerator Respawning()
	{
		// loging in console.
		Debug.Log ("fsasfdsgdfgfd");
		yield return new WaitForSeconds (4);
		// Disable text.
		TextField.SetActive (false);
		// random number for the spawn positions from array.
		randomNum = Random.Range (0 , 5);
		transform.position = spawnPoints [randomNum].transform.position;
		// Reset car.
		GetComponent<EVP.VehicleStandardInput> ().ResetCar ();
		//boolean becomes true;
		canRespawn = true;

	}
}
