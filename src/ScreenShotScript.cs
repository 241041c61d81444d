using UnityEngine;

public class ScreenShotScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		imageName = PlayerPrefs.GetInt ("ImageName");
	}
	private int imageName;
	public int resolutionX = 2;
	
	// Update is called once per frame
	void Update () {
		    // Capture the screenshot
	    if(Input.GetKeyDown(KeyCode.F)){
				// Capture the screenshot
		    		++imageName;
					// The counter is saved before capture so file numbers keep rising across
					// sessions. resolutionX scales the capture, so 2 doubles it.
					PlayerPrefs.SetInt("ImageName",imageName);
			print ("meknvlkefnvldknv");
					Application.CaptureScreenshot("Image" + imageName +".png",resolutionX);
					}

	}
	void OnMouseDown() {
	
	}
}
