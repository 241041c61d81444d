/*
 * Drives one workout level. Awake spawns the gymnasium prefab from Resources, and Start reads the
 * saved CurrentLevel (0 to 9) to pick the Day object, label, objective text and time limit. Update
 * counts the limit down once PlayerAnimationsHandler.IsTimeStarted and isGameStarted are set, and
 * calls ShowGameOver when it runs out. GameFailForAdsCalling and GameCompleteForAdsCalling instead
 * chain Invoke calls at 2, 3 and 4 seconds: an interstitial, then a please-wait image, then the
 * result dialog. ShowGameComplete advances CurrentLevel, passes the remaining time to StarClass
 * and may raise totalLevels.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GooglePlayGames;
using ChartboostSDK;
public class GameplayScript : MonoBehaviour {
	public GameObject[] GameButtons;
	/// <summary>
	/// These are static, so they keep their values across scene loads; Start resets both each time
	/// the level loads.
	/// </summary>
	public static bool isGameStarted;
	public static bool isGameComplete;
	public Text TimeText;
	public float LevelTime;
	public float currentTime;
	public Text leveltext;
	public GameObject GameCompleteDialog,GameFailDialog;
	public Text RewardText;
	public GameObject GPsound;
  /// <summary>
  /// Star thresholds, passed together with the remaining time to StarClass.SetStars.
  /// </summary>
  public float star1,star2,star3;
    public Vector3[] Levelballposition;
    public GameObject pausedialouge;
    public GameObject[] Days;
    private int cash;
    public Text objectivetext;


	public Shader shad;
	public Material mat;

    #region anim
    public static int countteleport;
    public static int cratecount;
    #endregion

    // Use this for initialization
    void Awake()
    {
        Object.Instantiate(Resources.Load("gymnasium") as GameObject);
    }
	void Start () {

        PlayerAnimationsHandler.IsTimeStarted = false;// for stop timer of level
        int currentlevel = PlayerPrefs.GetInt("CurrentLevel");
        print("currentlevel=" + currentlevel);
        cash =0;

        isGameStarted = false;
		isGameComplete = false;
		HideGameButtons ();


        if (MainMenuScriptNew.isSoundOn) {
			GPsound.SetActive(false);
		} else {
			GPsound.SetActive(true);
		}
        // Levels 8 and 9 reuse Days[0] and Days[1], and from level 4 on the shared material's
        // shader is swapped to shad. A CurrentLevel outside 0 to 9 activates no Day and keeps the
        // inspector's LevelTime.
        if (currentlevel == 0)
        {
            Days[0].SetActive(true);
            leveltext.text = "Day 1";
            objectivetext.text = "Let's Start by burnning some calories. Go and WarmUp Before Cardio.";
            LevelTime = 60;
        }
        if (currentlevel == 1)
        {
            Days[1].SetActive(true);
            leveltext.text = "Day 2";
            objectivetext.text = "Let's Pump Some Iron today. Go WarmUp.";
            LevelTime = 60;
        }
        if (currentlevel == 2)
        {
            Days[2].SetActive(true);
            leveltext.text = "Day 3";
            objectivetext.text = "Tone Up Those Legs Back In Shape By Doing SitUps And Squat's. Go WarmUp.";
            LevelTime = 90;
        }
        if (currentlevel == 3)
        {
            Days[3].SetActive(true);
            leveltext.text = "Day 4";
            objectivetext.text = "Alright Time To beef Up Those Shoulders. Go WarmUp .";
            LevelTime = 90;
        }
        if (currentlevel == 4)
        {
            Days[4].SetActive(true);
            leveltext.text = "Day 5";
            objectivetext.text = "Today Is Arm Day. Go WarmUp And Do Bicep Curl";
			mat.shader = shad;
			LevelTime = 90;
		}
		if (currentlevel == 5) {
			Days[5].SetActive(true);
			leveltext.text = "Day 6";
			objectivetext.text = "Today Is Abs WorkOut . Go WarmUp";
			mat.shader = shad;
			LevelTime = 90;
			
		}
		if (currentlevel == 6) {
			Days[6].SetActive(true);
			leveltext.text = "Day 7";
			objectivetext.text = "Boxing is a complete body workout . Go WarmUp First ";
			mat.shader = shad;
			LevelTime = 90;
			
		}
	if (currentlevel == 7) {
			Days[7].SetActive(true);
			leveltext.text = "Day 8";
			objectivetext.text = "Weight Lifting to increase core strength .Go WarmUp First ";
			mat.shader = shad;
			LevelTime = 90;
			
		}
		if (currentlevel == 8) {
			Days[0].SetActive(true);
			leveltext.text = "Day 9";
			objectivetext.text = "Let's Start by burnning some calories. Go and WarmUp Before Cardio";
			mat.shader = shad;
			LevelTime = 90;
			
		}
		if (currentlevel == 9) {
			Days[1].SetActive(true);
			leveltext.text = "Day 10";
			mat.shader = shad;
			objectivetext.text = "Let's Pump Some Iron today. Go WarmUp.";
			LevelTime = 90;
			
		}

        // The countdown starts from the chosen limit, for example 90 for level 3.
        currentTime = LevelTime;
	}

	public void HideGameButtons()
	{
		foreach(GameObject gameButton in GameButtons)
		{
			gameButton.SetActive(false);
		}
	}

	public void ShowGameButtons()
	{
		foreach(GameObject gameButton in GameButtons)
		{
			gameButton.SetActive(true);
		}
	}

    // Update is called once per frame

    void Update () {


        if (PlayerAnimationsHandler.IsTimeStarted)
        {
            // Saved every frame while the timer runs; ShowGameComplete reads it back only to print
            // it.
            PlayerPrefs.SetFloat("Time", Time.fixedTime);
            // Time.deltaTime is also 0 while Time.timeScale is 0, so the pause button freezes the
            // countdown as well.
            if (isGameStarted && currentTime > 0 && !PauseMenuScript.isGamePaused)
            {
                currentTime -= Time.deltaTime;
                TimeText.text = ToMinuteSeconds(currentTime);

            }
            else if (isGameStarted && !isGameComplete && currentTime <= 0.00f && !PauseMenuScript.isGamePaused)
            {
                // ShowGameOver sets isGameComplete, so this branch fires once instead of every
                // frame.
                ShowGameOver();
            }
        }
	}
	public void GameFailForAdsCalling() {
		GameObject.Find ("LevelFailed").transform.GetComponent<Text> ().enabled = true;
		// Invoke delays run on scaled time, so this chain stalls while Time.timeScale is 0. The 2
		// s gap keeps the LevelFailed text on screen until AdsCalling hides it.
		Invoke ("AdsCalling", 2f);
		Invoke ("pleasewaitImage", 3f);
		Invoke ("ShowGameOver", 4f);
	}
	
	public void GameCompleteForAdsCalling() {
		GameObject.Find ("LevelEnd").transform.GetComponent<Text> ().enabled = true;
		// Uses the same timing as the fail chain but ends in ShowGameComplete.
		Invoke ("AdsCalling", 2f);
		Invoke ("pleasewaitImage", 3f);
		Invoke ("ShowGameComplete", 4f);
		}

public	void AdsCalling(){
	
	FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
		// Hides whichever result text is showing, so the same method serves both chains.
		if (GameObject.Find ("LevelEnd").transform.GetComponent<Text> ().enabled) {
			GameObject.Find ("LevelEnd").transform.GetComponent<Text> ().enabled = false;
		}
		if (GameObject.Find ("LevelFailed").transform.GetComponent<Text> ().enabled) {
			GameObject.Find ("LevelFailed").transform.GetComponent<Text> ().enabled = false;
		}
	}

	public void pleasewaitImage(){
	GameObject.Find ("please wait").transform.GetComponent<Image> ().enabled = true;
		GameObject.Find ("please wait").transform.GetChild (0).gameObject.SetActive (true);
	}
	
	public void ShowGameOver()
	{
		// Update also calls this directly when time runs out, in which case the please-wait image
		// was never turned on.
		FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
		GameObject.Find ("please wait").transform.GetComponent<Image> ().enabled = false;
		GameObject.Find ("please wait").transform.GetChild (0).gameObject.SetActive (false);
		// Setting isGameComplete here stops Update from calling this method again.
		isGameComplete = true;
        HideGameButtons();
        GPsound.GetComponent <AudioSource>().Stop();
		GameObject.Find ("LevelFailsound").GetComponent <AudioSource>().Play();
        GameFailDialog.SetActive(true);
	}


    public void ShowGameComplete()
    {
	GameObject.Find ("please wait").transform.GetComponent<Image> ().enabled = false;
		GameObject.Find ("please wait").transform.GetChild (0).gameObject.SetActive (false);
        // Here a missing CurrentLevel reads as 1, while Start reads it as 0.
        int totalLevels = PlayerPrefs.GetInt("totalLevels", 1);
        int currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);
        // CurrentLevel is incremented and saved before SetStars, so StarClass receives the next
        // number: finishing level 2 saves CurrentLevel 3 and passes 3.
        currentLevel++;
        PlayerPrefs.SetInt("CurrentLevel",currentLevel);
        cash=cash+playercontroller.coinscore;
        RewardText.text = playercontroller.coinscore + string.Empty;
        // The time left is what StarClass compares with the star thresholds.
        StarClass.SetStars(currentLevel, currentTime, star1,star2,star3);


        print("here Web are total levels" + totalLevels);
        print("here Web are current level" + currentLevel);
        // totalLevels grows only when the new number equals it. With totalLevels 3 and
        // CurrentLevel going from 2 to 3, it saves 4; going from 0 to 1 leaves it at 3.
        if (currentLevel == totalLevels) {
            totalLevels++;
            PlayerPrefs.SetInt("totalLevels", totalLevels);
        }
        isGameComplete = true;
        HideGameButtons();
        GameCompleteDialog.SetActive(true);
        GPsound.GetComponent <AudioSource>().Stop();
		GameObject.Find ("LevelCompleteSound").GetComponent <AudioSource>().Play();
       
        float time = PlayerPrefs.GetFloat("Time");
        print(time);

    }
    string ToMinuteSeconds(float time)
    {
        // The cast happens before dividing, so fractions are dropped. 75.8 gives 1 and 15, shown
        // as "1 : 15"; 65 gives "1 : 05"; -0.3 gives "0 : 00".
        int minutes = (int)time / 60;
        int seconds = (int)time % 60;
        if (seconds < 10)
        {
            return minutes + " : 0" + seconds;
        }
        else
        {
            return minutes + " : " + seconds;
        }
    }
   public void pausebuttonclicked() {
        // Ads alternate on the saved counter: even tries Unity Ads, falling back to AdMob; odd
        // shows a Chartboost interstitial at once, since the pause below stops scaled time.
        int adCallNo = PlayerPrefs.GetInt("AdCallNo", 0);
        if (adCallNo % 2 == 0)
        {
            print("Call to unity ad");
            if (Advertisement.IsReady())
            {
              
                Advertisement.Show();

            }
            else {
                FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
            }
        }
        else {
            print("Call to chartboost ad");
            ShowChartboostAd();
        }
        // Saved whether or not an ad shows, so each press switches networks: a counter of 0 tries
        // Unity Ads and saves 1, and the next press uses Chartboost.
        adCallNo++;
        PlayerPrefs.SetInt("AdCallNo", adCallNo);

        pausedialouge.SetActive(true);
        // This freezes scaled time for every script until something sets it back, as the fail and
        // complete dialog buttons do with 1.
        Time.timeScale = 0;
	}

	public void ShowChartboostAd() {
		Chartboost.showInterstitial(CBLocation.Default);
	}
}
