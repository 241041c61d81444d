using UnityEngine;

/// <summary>
/// The treadmill's belt: while enabled, it moves the texture of its renderer's material along the belt.
/// </summary>
public class ExampleClass : MonoBehaviour {

	public float speed = 0.5f;

	void Update () {
		Material belt = GetComponent<Renderer>().material;
		belt.mainTextureOffset = new Vector2(belt.mainTextureOffset.x, belt.mainTextureOffset.y + speed * Time.deltaTime);
	}
}
