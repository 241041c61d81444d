/*
 * Drives the main menu. Start either skips the logo, when the saved "main" flag is 1, or hides the
 * menu. It also initialises Unity Ads and offers a rate dialog on every third launch until the
 * player rates. Update opens the exit dialog on Escape and keeps the girl or boy model matching
 * the saved "Character" value. Button handlers switch dialogs and menu buttons on and off, and the
 * sound buttons set the static isSoundOn flag that LevelSelectionScript reads.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class MainMenuScriptNew : MonoBehaviour {

	public GameObject MainMenuButtons;
	public GameObject RateUsDialog;
	public GameObject ExitDialog;
	public GameObject SoundDialog;
	public GameObject CharacterSelection;
	public GameObject LevelSelection;
	public GameObject Girl;
	public GameObject Boy;
	public GameObject[] tick;
	public GameObject mainmenuesound;

	/// <summary>
	/// Static, so it keeps its value across scene loads; ONButtonClicked sets it false and
	/// OFFButtonClicked sets it true.
	/// </summary>
	public static bool isSoundOn;

	int main;



	public GameObject logo;

	void Awake () {
		// Loads the "gymnasium" prefab from a Resources folder and spawns it before Start runs.
		Instantiate (Resources.Load ("gymnasium") as GameObject);

	}








	// Use this for initialization
	void Start () {

		Time.timeScale = 1;


		// PauseMenuScript.HomeButtonClicked sets this to 1, so returning from gameplay skips the
		// logo.
		main = PlayerPrefs.GetInt ("main");
		print (main);
		if (main == 1) {
			MainMenuButtons.SetActive (true);
			logo.SetActive (false);
		} else {

			RateUsDialog.SetActive(false);
			ExitDialog.SetActive(false);
			MainMenuButtons.SetActive(false);
		}

		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);


		int showRateDialog = PlayerPrefs.GetInt("ShowRateDialog",1);
		int alreadyRated = PlayerPrefs.GetInt("AlreadyRated");


		// Buttons are shown only when the logo is skipped (LogoDisabled shows them otherwise); the
		// rate check below can hide them again.
		MainMenuButtons.gameObject.active = main == 1;

		// The counter starts at 1 and rises on each Start, so the dialog appears when it reads 3,
		// 6, 9 and so on, every third launch, until AlreadyRated is set.
		if(alreadyRated == 0 && showRateDialog%3 == 0)
		{
			ShowRateDialog();
			MainMenuButtons.SetActive(false);
		}

		showRateDialog++;
		PlayerPrefs.SetInt("ShowRateDialog",showRateDialog);
	}
	
	public void PlayButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		MainMenuButtons.SetActive(false);


		CharacterSelection.SetActive (true);
	}

	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) {

			ShowExitDialog();
		}

		// Checked every frame: 0 shows the girl, 1 the boy, and any other value leaves both as
		// they are.
		if (PlayerPrefs.GetInt ("Character", 0) == 0) {

			Boy.SetActive(false);
			Girl.SetActive(true);
		} else if (PlayerPrefs.GetInt ("Character", 0) == 1) {
			Girl.SetActive(false);
			Boy.SetActive(true);
		}
		
	}

	public void ShowRateDialog()
	{
		RateUsDialog.SetActive (true);
		MainMenuButtons.SetActive (false);
	}
	
	public void LikeButtonClicked()
	{
		// Once set, the check in Start never shows the rate dialog again.
		PlayerPrefs.SetInt("AlreadyRated",1);
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		RateUsDialog.SetActive(false);
		MainMenuButtons.SetActive(true);
		Application.OpenURL("market://details?id=com.example.gymtrainer");





	}

	public void LaterButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		RateUsDialog.SetActive(false);
		MainMenuButtons.SetActive(true);
	}


	public void ShowExitDialog()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		

		MainMenuButtons.SetActive (false);
		ExitDialog.SetActive (true);

		// Uses a ready Unity Ads ad if there is one, otherwise the interstitial from
		// GoogleMobileAdsDemoScript, which must then exist in the scene.
		if (Advertisement.IsReady()) {

			Advertisement.Show ();
		} else {
			FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
		}

	}

	public void YesButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Application.Quit();
	}

	public void NoButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		MainMenuButtons.SetActive(true);
		ExitDialog.SetActive(false);

	}
	
	public void QuitButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		ShowExitDialog();
	}

	public void MoreAppsButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Application.OpenURL("market://search?q=pub:Example Game Studio");
	}
	
	public void SettingButtonClicked()
	{
		SoundDialog.SetActive (true);
		// Opening the dialog already sets the flag true, the same value OFFButtonClicked sets.
		isSoundOn = true;
	}

	public void ONButtonClicked()
	{
		isSoundOn = false;
		mainmenuesound.SetActive (true);



		SoundDialog.SetActive (false);

		// tick needs two entries: index 0 marks ON and index 1 marks OFF.
		tick [0].SetActive (true);
		tick [1].SetActive (false);
	}
	public void OFFButtonClicked()
	{
		isSoundOn = true;
		mainmenuesound.SetActive (false);




		SoundDialog.SetActive (false);




		tick [0].SetActive (false);
		tick [1].SetActive (true);
	}

	/// <summary>
	/// Reveals the menu buttons with the logo hidden; mainbtnenabled has the same effect.
	/// </summary>
	public void LogoDisabled()
	{

		logo.SetActive (false);
		MainMenuButtons.SetActive (true);


	}


	public void BackButtonClicked()
	{
		LevelSelection.SetActive(false);
		MainMenuButtons.SetActive (true);
	}



	public void mainbtnenabled()
	{
		logo.SetActive (false);
		MainMenuButtons.SetActive (true);
	}


	public void Icon1ButtonClicked()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racer");
	}

	public void Icon2ButtonClicked()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.quadracing");
	}

	public void Icon3ButtonClicked()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bikeracing");
	}
}
