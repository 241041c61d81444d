using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the "Loading" image and loads the gym.
/// </summary>
public class LoadingScreen : MonoBehaviour {

	public void loadingscreen()
	{
		GameObject.Find("Loading").GetComponent<Image>().enabled = true;
		Application.LoadLevel("VirtualGym");
	}
}
