/*
 * Runs the final parking check. While a "sitcar" collider is in the trigger, a fill image grows
 * from 0 to 1. Once it is full, the bus chosen in PlayerPrefs is frozen and spun, the game buttons
 * are hidden, and the complete screen is requested 6 seconds later. Leaving the trigger resets the
 * fill and hides the image.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hotelfinallparking : MonoBehaviour {

	public Image parkingimage;
	bool Isfinalparking;
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject car1com;
	public GameObject car2com;
	public GameObject car3com;
	public GameObject car4com;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (parkingimage.fillAmount < 1f && Isfinalparking) {
			// At 1 per second an empty fill is full in about one second, and the fillAmount setter
			// clamps to 1, so the equality check below is reached.
			parkingimage.fillAmount += Time.deltaTime * 1f;
		}
		if (parkingimage.fillAmount == 1f && Isfinalparking) {
			// With no saved choice this is bus 1; values outside 1 to 4 leave every car untouched.
			int carSelected	 = PlayerPrefs.GetInt ("SelectedBus", 1);
			if (carSelected == 1) {
				car1.GetComponent <Rigidbody> ().isKinematic = true;
				// Adds 0.5 degrees of yaw each frame for as long as the condition holds, so the
				// spin goes on after the image is hidden and its speed follows frame rate.
				car1com.transform.eulerAngles = new Vector3 (car1com.transform.eulerAngles.x, car1com.transform.eulerAngles.y + .5f, car1com.transform.eulerAngles.z);
			} else if (carSelected == 2) {
				car2.GetComponent <Rigidbody> ().isKinematic = true;
				car2com.transform.eulerAngles = new Vector3 (car2com.transform.eulerAngles.x, car2com.transform.eulerAngles.y + .5f, car2com.transform.eulerAngles.z);
			} else if (carSelected == 3) {
				car3.GetComponent <Rigidbody> ().isKinematic = true;
				car3com.transform.eulerAngles = new Vector3 (car3com.transform.eulerAngles.x, car3com.transform.eulerAngles.y + .5f, car3com.transform.eulerAngles.z); 
			} else if (carSelected == 4) {
				car4.GetComponent <Rigidbody> ().isKinematic = true;
				car4com.transform.eulerAngles = new Vector3 (car4com.transform.eulerAngles.x, car4com.transform.eulerAngles.y + .5f, car4com.transform.eulerAngles.z);
			}


			// The image is hidden below, so the buttons are hidden and the complete screen is asked
			// for only once.
			if (parkingimage.enabled) {
				FindObjectOfType<GameplayScript> ().HideGameButtons ();
				Invoke ("ShowgameComplete", 6f);
			}
			parkingimage.enabled = false;
			gameObject.transform.Find ("parking path").gameObject.SetActive (false);
		}
	}

	void OnTriggerEnter (Collider other)
	{
		// Checks the first Collider found on the entering object or its children, not necessarily
		// the collider that entered.
		if (other.gameObject.GetComponentInChildren<Collider> ().tag.Equals ("sitcar")) {
			parkingimage.enabled = true;
			Isfinalparking = true;
		}
	}

	void OnTriggerExit (Collider other)
	{
		Isfinalparking = false;
		parkingimage.fillAmount = 0f;
		parkingimage.enabled = false;
	}

	public void ShowgameComplete()
	{
		FindObjectOfType<GameplayScript> ().ShowGameComplete ();
	}
}
