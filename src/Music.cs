using UnityEngine;

/// <summary>
/// Music object kept across scene loads.
/// </summary>
public class Music : MonoBehaviour {
	
	public void Awake()
	{
		// Don't destroy character manager on loading new scene.
		DontDestroyOnLoad (this);

		// To destroy this object when another instance already exists.
		if(FindObjectsOfType(GetType()).Length > 1)
		{
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
