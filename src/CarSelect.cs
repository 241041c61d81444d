/*
 * Acts as a trigger zone for choosing a car. When a collider tagged "1" to "6" enters, the play
 * object is shown and the saved Car index is set to the tag number minus one; when such a collider
 * leaves, play is hidden again.
 */
using UnityEngine;

public class CarSelect : MonoBehaviour {

	public GameObject play ;
	// Use this for initialization

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerEnter(Collider other) {
		// Tag "3", for example, saves Car as 2; colliders with any other tag change nothing.
		if (other.gameObject.tag.Equals("1")) {
			play.SetActive(true);
			PlayerPrefs.SetInt ("Car", 0);
		}

		if (other.gameObject.tag.Equals("2")) {
			play.SetActive(true);
			PlayerPrefs.SetInt ("Car", 1);
		}

		if (other.gameObject.tag.Equals("3")) {
			play.SetActive(true);
			PlayerPrefs.SetInt ("Car", 2);
		}

		if (other.gameObject.tag.Equals("4")) {
			play.SetActive(true);
			PlayerPrefs.SetInt ("Car", 3);
		}

		if (other.gameObject.tag.Equals("5")) {
			play.SetActive(true);
			PlayerPrefs.SetInt ("Car", 4);
		}

		if (other.gameObject.tag.Equals("6"))
		{
			play.SetActive(true);
			PlayerPrefs.SetInt("Car", 5);
		}
	}

	/// <summary>
	/// Leaving hides play but does not clear the saved Car value.
	/// </summary>
	void OnTriggerExit(Collider other) {
		if (other.gameObject.tag.Equals("1")) {
			play.SetActive(false);
		}
		
		if (other.gameObject.tag.Equals("2")) {
			play.SetActive(false);

		}
		
		if (other.gameObject.tag.Equals("3")) {
			play.SetActive(false);
		}
		
		if (other.gameObject.tag.Equals("4")) {
			play.SetActive(false);
		}
		
		if (other.gameObject.tag.Equals("5")) {
			play.SetActive(false);

		}

		if (other.gameObject.tag.Equals("6"))
		{
			play.SetActive(false);
			
		}
	}
}
