using UnityEngine;

/// <summary>
/// Distance to the object tagged "Exploding", updated every frame. That object must exist before
/// Awake.
/// </summary>
public class distance : MonoBehaviour {
	// To calculate distance between object and Player.
	public float distanceCar;
	public Transform Target;

	void Awake() {
		// Find gameObject using tag.
		Target = GameObject.FindGameObjectWithTag ("Exploding").transform;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Calculate distance.
		distanceCar = Vector3.Distance(transform.position, Target.position);
	}
}
