using UnityEngine;

public class logo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void next(){

		// The scene name, space included, must match a scene in the build.
		Application.LoadLevel ("MainMenu 1");
	}
}
