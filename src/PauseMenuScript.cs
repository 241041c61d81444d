/*
 * Holds the pause dialog and the choice of controls. The saved "Controls" value picks which tick
 * mark shows on Start: 1 for steering, 2 for left and right buttons (the default), 3 for tilt.
 * Each option button swaps the visible controls and saves its value. Pausing sets timeScale to 0,
 * while resume, restart and home set it back to 1 and clear the static isGamePaused flag.
 */
using UnityEngine;
using UnityEngine.UI;
using CnControls;



public class PauseMenuScript : MonoBehaviour {

	public GameObject PauseDialog;
	/// <summary>
	/// Static, so it is cleared in Start and before each scene load; otherwise a paused state would
	/// carry into the next scene.
	/// </summary>
	public static bool isGamePaused;
	public GameObject buttonsTick;
	public GameObject steeringTick;
	public GameObject TiltTick;

	public GameObject LeftButton;
	public GameObject RightButton;
	public GameObject buttonopotionimage;

	public GameObject steeringoptionimage;
	public GameObject Tiltoptionimage;

	public GameObject Steering;

	bool isplayeractive;





	// Use this for initialization
	void Start () {
	
		isGamePaused = false;

		// Values other than 1, 2 or 3 leave all three ticks as set in the scene.
		int control = PlayerPrefs.GetInt ("Controls", 2);

		if (control == 1) {

			steeringTick.SetActive(true);
			buttonsTick.SetActive(false);
			TiltTick.SetActive(false);

		}

		if (control == 2) {
			steeringTick.SetActive(false);
			buttonsTick.SetActive(true);
			TiltTick.SetActive(false);

		}

		if (control == 3) {
			steeringTick.SetActive(false);
			buttonsTick.SetActive(false);
			TiltTick.SetActive(true);
			
		}
	}


	

	public void ButtonsOptionClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		steeringTick.SetActive(false);
		buttonsTick.SetActive(true);
		TiltTick.SetActive(false);
		Steering.SetActive(false);
		LeftButton.SetActive(true);
		RightButton.SetActive(true);

		PlayerPrefs.SetInt ("Controls", 2);


	}
	
	
	public void SteeringOptionClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		steeringTick.SetActive(true);
		buttonsTick.SetActive(false);
		TiltTick.SetActive(false);
		Steering.SetActive(true);
		LeftButton.SetActive(false);
		RightButton.SetActive(false);


		PlayerPrefs.SetInt ("Controls", 1);




		
	}


	public void TiltOptionClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		steeringTick.SetActive(false);
		buttonsTick.SetActive(false);
		TiltTick.SetActive(true);
		Steering.SetActive(false);
		LeftButton.SetActive(false);
		RightButton.SetActive(false);


		PlayerPrefs.SetInt ("Controls", 3);
		
		
		
		
	}
	
	
	
	public void ShowPauseDailog()
	{
		PauseDialog.SetActive (true);

		// Freezes everything driven by scaled time, including physics and Invoke timers, until
		// another handler sets it back to 1.
		Time.timeScale = 0;
	}
	
	public void HidePauseDialog()
	{
		PauseDialog.SetActive (false);

		Time.timeScale = 1;
	}
	
	public void PauseButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		isGamePaused = true;
		ShowPauseDailog ();
	}





	public void ResumeButtonClicked()
	{

		Time.timeScale = 1;
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		isGamePaused = false;
		HidePauseDialog ();
	}	
	
	public void RestartButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		isGamePaused = false;	
		// timeScale is global and survives scene loads, so it must be 1 before reloading or the
		// new scene would start frozen.
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}
	
	public void HomeButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		isGamePaused = false;	
		Time.timeScale = 1;

		// Makes MainMenuScriptNew skip the logo and show its menu buttons on arrival.
		PlayerPrefs.SetInt ("main", 1);

		Application.LoadLevel ("MainMenu 1");


	}


	public void playerisactive()
	{




	}








}
