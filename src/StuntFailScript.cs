using UnityEngine;
using UnityEngine.UI;

public class StuntFailScript : MonoBehaviour {

	public Image failedimage;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
		

	void OnTriggerEnter (Collider other)
	{
		// A Player-tagged object touching this trigger fails the level at once.
		if (other.gameObject.tag.Equals ("Player")) {
			FindObjectOfType<GameplayScript> ().HideGameButtons ();
			FindObjectOfType<GameplayScript> ().GameFailForAdsCalling ();
		}
	}
}
