/*
 * Shows which of ten levels are unlocked, based on the saved "totalLevels" count. A level click
 * saves the choice, shows an interstitial ad and starts the loading screen. Start hides the lock
 * icon and enables the button for each unlocked level. It also shows or hides the sound object
 * from the static flag held by MainMenuScriptNew.
 */
using UnityEngine;
using UnityEngine.UI;


public class LevelSelectionScript : MonoBehaviour {


	GameObject[] locks;
	public GameObject[] Stars;
	int selectedLevel;

	public GameObject[] buttondisabled;

	public LoadingScreen loadingscreenscript;

	public GameObject sound;
	public GameObject Locks;
	public GameObject logo;
	public GameObject mainbtn;
	public GameObject LevelParent;
	public GameObject level;
	
	void Start () {

		int currentLevel = PlayerPrefs.GetInt ("CurrentLevel");
		print ("currentlevel" + currentLevel);
		Time.timeScale = 1;


		locks = new GameObject[10];

		int totalLevels = PlayerPrefs.GetInt("totalLevels",1);
		print ("totallevels"+totalLevels);
		// Index of the highest unlocked level; with the default totalLevels of 1 this is 0, and
		// with 3 it is 2.
		selectedLevel = totalLevels - 1;
		print ("selected level = "+selectedLevel);




		
		// Assumes Locks and LevelParent each have at least ten children and that totalLevels is at
		// most ten, the size of locks.
		for(int i = 0; i < 10; i++)
			locks[i] = Locks.transform.GetChild(i).gameObject;
		
		for(int i = 0; i < totalLevels; i++)
		{
			print(locks[i]);
			locks[i].SetActive(false);
		}
		
		for(int i = totalLevels; i < 10; i++)
		{



			LevelParent.transform.GetChild (i).gameObject.transform.GetChild (i).GetComponent<Button> ().enabled = false;



		}
		
		// Sets the final state for each index: with totalLevels 3, locks 0–2 are hidden and their
		// buttons enabled, and locks 3–9 are shown with buttons 3–9 disabled.
		for(int i = 0; i < 10; i++)
		{
			
			locks[i].SetActive(i >= totalLevels);

			LevelParent.transform.GetChild (i).gameObject.transform.GetChild (i).GetComponent<Button> ().enabled = i < totalLevels;


		}

		// OFFButtonClicked and SettingButtonClicked set this flag true, so after either call the
		// sound object here is hidden.
		if (MainMenuScriptNew.isSoundOn) {
			sound.SetActive(false);		
		}
		else{
			sound.SetActive(true);		
		}







	}







	

	public void LevelButtonClicked(int level)
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		// The level number is stored as passed, unlike LevelSelectionScriptScroll, which adds one.
		PlayerPrefs.SetInt ("CurrentLevel", level);

		// buttondisabled needs at least four entries.
		for(int i = 0; i <= 3; i++)
		{
			
			buttondisabled[i].SetActive(false);
		}



		// Needs a GoogleMobileAdsDemoScript in the scene.
		FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
		
		loadingscreenscript.loadingscreen();

	}

	public void SelectButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		


		}

	public void BackButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Application.LoadLevel("MainMenu 1");

		logo.SetActive (false);
		mainbtn.SetActive (true);




	}


}
