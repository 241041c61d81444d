using UnityEngine;

/// <summary>
/// Gives the renderer's material a yellow emission each frame.
/// </summary>
public class EmissionScript : MonoBehaviour {
	public Material BallMat;
	private float colorVal ;
	// Use this for initialization
	void Start () {
		colorVal = 0f;
	}



	void ChangeColor(){
	
		BallMat.SetColor ("_EmissionColor", Color.yellow);  
		
	}
	// Update is called once per frame

	void Update () {

		// Renderer.material returns a per-object instance, so other objects keep their material.
		BallMat = GetComponent<Renderer>().material;

		colorVal = Mathf.PingPong (Time.time, 1.0f);
		ChangeColor ();
	}
}
