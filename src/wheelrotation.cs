/*
 * Spins four wheel objects about their local x axis every frame at a fixed rate, whatever the car
 * does.
 */
using UnityEngine;

public class wheelrotation : MonoBehaviour {

public	GameObject wheelFR;
public	GameObject wheelFL;
public	GameObject wheelRR;
public	GameObject wheelRL;
	// Use this for initialization
	void Start ()
	{
		 
	}
	
	// Update is called once per frame
	void Update () {
		// At 50 frames per second each wheel turns 20 degrees a frame, which is 1000 degrees a
		// second.
		wheelFR.transform.Rotate (new Vector3 (Time.deltaTime * 1000, 0, 0));
		wheelFL.transform.Rotate (new Vector3 (Time.deltaTime * 1000, 0, 0));
		wheelRR.transform.Rotate (new Vector3 (Time.deltaTime * 1000, 0, 0));
		wheelRL.transform.Rotate (new Vector3 (Time.deltaTime * 1000, 0, 0));
	}
}
