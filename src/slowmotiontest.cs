using UnityEngine;

public class slowmotiontest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
		// Halves game speed on the first frame. Time.timeScale is global and stays 0.5 after this
		// object is gone.
		if (Time.timeScale == 1) {
			Time.timeScale = .5f;
		}
	}
}
