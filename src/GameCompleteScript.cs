using UnityEngine;

/// <summary>
/// Level-complete screen that shows earned stars and routes to the next scene.
/// </summary>
public class GameCompleteScript : MonoBehaviour {

	public GameObject[] stars;
	public static int currentLevel;
	// Use this for initialization
	void Start () {
		currentLevel=PlayerPrefs.GetInt("CurrentLevel");
		// Star count is read from "level{n}stars"; the stars array needs at least that many
		// entries.
		int starsNo = PlayerPrefs.GetInt ("level" + currentLevel + "stars");
		for (int i=0; i< starsNo; i++) {
			stars[i].SetActive(true);
		}
	}
	
	public void NextButtonClicked(){
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		// Resets timeScale, which the pause dialog sets to 0, before the scene loads.
		Time.timeScale=1;
		currentLevel=PlayerPrefs.GetInt("CurrentLevel");
		// CurrentLevel has already been incremented at completion, so up to 9 returns to the gym;
		// after Day 10 it is 10 and Next goes to the main menu.
		if (currentLevel < 10) {
						Application.LoadLevel ("VirtualGym");
				} else {

						Application.LoadLevel ("MainMenu 1");
				}


	}
	
	public void HomeButtonClicked(){
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Time.timeScale=1;
		PlayerPrefs.SetInt("main",1);
		Application.LoadLevel("MainMenu 1");
	}
}
