using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Sends the car to a fixed repair spot when it touches an object tagged "Repair".
/// </summary>
public class Repairing : MonoBehaviour 
{
	// Boolean for repairing.
	private bool repairCar;

	// Use this for initialization
	void Start () {
		repairCar = GetComponent<EVP.VehicleDamage> ().m_repairing;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator RepairDisable()
	{
	yield return new WaitForSeconds (5);
		GetComponent<EVP.VehicleDamage> ().m_repairing = false;
	}

	void OnCollisionEnter(Collision col)
	{
		// if the repair bollean is active then.
		if (col.gameObject.tag == "Repair") {
			// Activate repair 
			GetComponent<EVP.VehicleDamage> ().m_repairing = true;
			// repair position at 
			transform.position =new  Vector3(-228.0281f ,0.3829823f , -172.8251f);

			// The components are passed directly as a raw, unnormalised quaternion. They are not
			// Euler angles.
			transform.rotation = new Quaternion(0.224f, 90.00001f, -0.106f, 90f);

			// To reset the car.
			GetComponent<EVP.VehicleStandardInput> ().ResetCar ();

			// The repairing flag is cleared after 5 scaled seconds. A second hit within that time
			// starts another coroutine.
			StartCoroutine(RepairDisable());
		}
	}
}
