using UnityEngine;

public class testanimator : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The animator plays at 15% speed.
		gameObject.GetComponent <Animator> ().speed = 0.15f;
	}
	

}
