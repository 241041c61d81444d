using UnityEngine;

public class buttonRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Spins about Z at 1000 degrees per second, independent of frame rate.
		transform.Rotate(new Vector3(0f,0f,Time.deltaTime*1000f));
			
		}
}
