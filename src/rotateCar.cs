using UnityEngine;

/// <summary>
/// Menu camera that orbits a target. It can be dragged by mouse and zoomed.
/// </summary>
public class rotateCar : MonoBehaviour
{
    public float sensitivity;
	public GameObject target;
	private Vector3 mouseReference;
	private Vector3 mouseOffset;
	private Vector3 rotation;

	public Camera ZoomIn;
	private bool zin ;
	private bool zout;

	void Start () 
	{
		// To ake car rotate continously.
		rotation = Vector3.up;
		// To get the camera attached at the start.
		ZoomIn = GetComponent<Camera> ();
	}

    // Update is called once per frame
    public void Update()
    {
		if(Input.GetMouseButtonDown(0))
		{
			mouseReference = Input.mousePosition;
		}
		if(Input.GetMouseButton(0))
		{
			mouseOffset = (Input.mousePosition) - mouseReference;
		// To get rotation when mouse is moving.
			if (mouseOffset.x > 10 || mouseOffset.x < -10) {
				// The axis's y component scales with the drag. A negative value reverses the turn
				// direction at a fixed 150 degrees per second.
				rotation.y = (mouseOffset.x + mouseOffset.y) * sensitivity;
				transform.RotateAround (target.transform.position, rotation, 150 * Time.deltaTime);
				mouseReference = Input.mousePosition;
			}
		}

		else
		{
		// Camera continously rotate around the car.
			transform.LookAt(target.transform);
			transform.RotateAround(target.transform.position, rotation, 20 * Time.deltaTime);
		}
	// To Zoom Camera.
		if (zin == true) {
			ZoomIn.fieldOfView = Mathf.Lerp (ZoomIn.fieldOfView, 35, Time.deltaTime);
		} else if (zout == true) {
			ZoomIn.fieldOfView = Mathf.Lerp (ZoomIn.fieldOfView, 60, Time.deltaTime);
		} 
    }

	public void Zoomcamera(){
		// Toggle between zooming in to 35 and out to 60. The threshold 37 sits just above 35
		// because the zoom only approaches it and never reaches it exactly.
		if (ZoomIn.fieldOfView > 37) {
			zin = true;
			zout = false;
		} else {
			zin = false;
			zout = true;
		}
	}
	
}
