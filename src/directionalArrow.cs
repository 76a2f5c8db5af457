/*
 * Aims an arrow at a child of the "Level" object. Start sets a pivot at the player plus Adjustment
 * and parents the arrow to it, and Update turns that pivot toward the target.
 */
using UnityEngine;

public class directionalArrow : MonoBehaviour {

	private Transform TrackingCar;
	public Transform center;
	public Transform pivot;
	public Vector3 Adjustment;

    void Awake () 
	{
	}

	void Start () 
	{
		TrackingCar = GameObject.FindGameObjectWithTag ("Level").transform.GetChild(0).GetChild(2);
		center = GameObject.FindGameObjectWithTag ("Player").transform;
		pivot.position = center.position + Adjustment;
		
		pivot.LookAt (TrackingCar);

		transform.parent = pivot;
	}
	
	void Update ()
	{
		pivot.LookAt (TrackingCar);
	}
}
