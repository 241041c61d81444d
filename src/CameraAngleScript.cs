using UnityEngine;

public class CameraAngleScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	/// <summary>
	/// This fires only with a trigger collider here and a Rigidbody on one of the two objects.
	/// </summary>
	void OnTriggerEnter(Collider other)
    {
		if (other.gameObject.tag.Equals ("sitcar")) {
		}
	}
}
