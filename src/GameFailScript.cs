/*
 * Handles the level-failed dialog buttons. Both restore normal time scale and play the click
 * sound, then either reload this scene or load the main menu.
 */
using UnityEngine;

public class GameFailScript : MonoBehaviour {

	public Transform cars;

	// Use this for initialization
	void Start () {

	}

	public void RestartButtonClicked(){
		Time.timeScale=1;
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        
		Application.LoadLevel (Application.loadedLevel);
	
	}

	public void HomeButtonClicked(){
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Time.timeScale=1;
		PlayerPrefs.SetInt("main",1);
		Application.LoadLevel("MainMenu 1");
	}
}
