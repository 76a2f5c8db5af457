using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Loading screen that shows a fill bar, a percentage and one randomly chosen hint.
/// </summary>
public class LoadingScript : MonoBehaviour
{
	// Variable for loading time.
	public float loadingTime;
	//The LOading BAr.
	public Image loadingBar;
	//Percent text.
	public Text Percent;
	//Hint TExt
	public GameObject[] HintText;
	// int for hints
	public int randomNum = 0;
		
		void Start ()
		{
		//Fill amount for bar is 0
				loadingBar.fillAmount = 0f;		
		// Set a random hint text.
			randomNum =  Random.Range (0, 3);
			HintText [randomNum].SetActive (true);	
		}
		void Update ()
		{	
		// If the fill Amount is less than one then fill loading bar.
				 if (loadingBar.fillAmount <= 1) {
						// The bar fills in loadingTime seconds. With loadingTime 3 it gains about
						// 0.33 per second.
						loadingBar.fillAmount += (1.0f/loadingTime) * Time.deltaTime;
				}	
		Percent.text = (loadingBar.fillAmount * 100).ToString ("f0") + "%";	
		}	
}
