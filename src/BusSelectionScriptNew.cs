/*
 * Runs a bus-selection screen. The player steps through buses 1 to 5 with arrows that wrap around,
 * while Update glides the camera toward each bus's saved position and BusStatus shows a lock and
 * price for any bus whose saved status is 0. Buying goes from BuyButtonClicked to BuyDialog or
 * NotEnoughCashDialog, then to the Yes, No or OK handlers; Yes deducts the price from UserCash and
 * marks the bus owned. Selecting an owned bus stores SelectedBus and shows a loading image. After
 * 1.2 s it shows an interstitial, and 0.8 s later it loads the scene for the saved CurrentLevel.
 * Ownership and cash live in PlayerPrefs under BusNStatus and UserCash.
 */
using UnityEngine;

using UnityEngine.Advertisements;
using UnityEngine.UI;

public class BusSelectionScriptNew : MonoBehaviour {

    public Text cashText;

    public GameObject BuyButton;
    public GameObject Locked;

    //Initializing bus costs down here

    public int[] busPrices;
    /// <summary>
    /// Shows busPrices[busNumber - 2] followed by " $" while a locked bus is on screen; it is
    /// cleared for owned buses.
    /// </summary>
    public Text BusPriceText;
    public GameObject BuyDialog, NotEnoughCashDialog;
    public GameObject leftButton, rightButton;
    public GameObject VideoButton;

    public GameObject Bus5;
    public GameObject Bus6;
    public GameObject Bus7;
    public GameObject Bus8;
    public GameObject Bus9;
    public GameObject busInfo5;
    public GameObject busInfo6;
    public GameObject busInfo7;
    public GameObject busInfo8;
    private bool isrightbutton;
    private bool isleftbutton;
    private float startTime;

    /// <summary>
    /// This is a 1-based index kept in 1..5. camvalx and camvalz are read at currentBus - 1 and
    /// busPrices at currentBus - 2, so bus 1 has no price entry and must not be current wherever a
    /// price is read.
    /// </summary>
    private int currentBus;
    public GameObject unlockAll;

    public GameObject mycamera;
    /// <summary>
    /// camvalx and camvalz need at least five entries each, one camera target per bus.
    /// </summary>
    public float[] camvalx;
    public float[] camvalz;
    public Transform[] ballTarget;
    public float minimum = 10f;
    public float maximum = 20f;
    public float duration = 5f;
    private float damping = 6.0f;
    private bool smooth = true;
    private int currentlevel;

    void Awake()
    {
        // GetInt returns 0 when the key is missing, so a new player sees " 0".
        cashText.text = " " + PlayerPrefs.GetInt("UserCash");
    }

    void Start()
    {
        // The screen always opens on bus 1, which BusStatus and SelectButtonClicked treat as owned
        // without a saved key.
        currentBus = 1;
        startTime = Time.time;
    }

/// <summary>
/// Marks buses 2 to 5 as owned, then refreshes the lock state for the bus on screen.
/// </summary>
public void UnLockEveryThing(){
        PlayerPrefs.SetInt("Bus2Status", 1);
        PlayerPrefs.SetInt("Bus3Status", 1);
        PlayerPrefs.SetInt("Bus4Status", 1);
        PlayerPrefs.SetInt("Bus5Status", 1);
        // Refreshing here hides the lock and price at once if the bus on screen was one of those
        // just unlocked.
        BusStatus(currentBus);
        if(unlockAll){
        unlockAll.SetActive(false);
        }
        else if (unlockAll != null) {
            GameObject.Find("unlockall").SetActive(false);
        } 
    }

    void HideAllInfo()
    {
        busInfo5.SetActive(false);
        busInfo6.SetActive(false);
        busInfo7.SetActive(false);
        busInfo8.SetActive(false);
    }

    void Update()
    {
        // Each frame moves x and z 5% of the remaining distance toward the current bus's target.
        // For example, going from 0 toward 10 gives 0.5, then 0.975, and so on, which slows as it
        // nears the target. y is left unchanged.
        mycamera.transform.localPosition = new Vector3( Mathf.Lerp(mycamera.transform.localPosition.x, camvalx[currentBus - 1], 0.05f), mycamera.transform.localPosition.y, Mathf.Lerp(mycamera.transform.localPosition.z, camvalz[currentBus - 1], 0.05f));

        if (currentBus == 1)
        {
            leftButton.SetActive(false);
        }
        else
        {
            leftButton.SetActive(true);
        }
        if (currentBus == 5)
        {
            rightButton.SetActive(false);
        }
        else
        {
            rightButton.SetActive(true);
        }
    }

    public void BackButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Application.LoadLevel("LevelSelection");
    }

    public void LeftButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        isleftbutton = true;
       
        
        // Wraps from bus 1 back to bus 5, the mirror of the wrap in RightButtonClicked.
        if (currentBus == 1)
        {
            currentBus = 5;
        }
        else
        {
            currentBus--;       
        }
        // Only the lock, buy button and price are refreshed here; the camera follows on its own
        // through Update.
        BusStatus (currentBus);
    }

    void HideAllBuses()
    {
        Bus5.SetActive(false);
        Bus6.SetActive(false);
        Bus7.SetActive(false);
        Bus8.SetActive(false);
        Bus9.SetActive(false);
    }

    public void RightButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        if (currentBus == 5)
        {
            currentBus = 1;
        }
        else
        {
            currentBus++;
        }

        BusStatus(currentBus);
    }

    void Cheat()
    {
        for (int i = 1; i <= 5; i++)
        {
            // Writes Bus1Status through Bus5Status as owned.
            PlayerPrefs.SetInt("Bus" + i + "Status", 1);
        }
    }

    void BusStatus(int busNumber)
    {
        // Bus 1 is always treated as owned. For other buses, status 0 (also the default for a
        // missing key) shows the lock and price, status 1 hides them, and any other value leaves
        // the display as it was.
        if (busNumber != 1)
        {
            int busStatus = PlayerPrefs.GetInt("Bus" + busNumber + "Status");
            print(busStatus);
            if (0 == busStatus)
            {
                Locked.SetActive(true);
                BuyButton.SetActive(true);
                // For example, bus 3 shows busPrices[1]; a price of 2000 becomes "2000 $".
                BusPriceText.text = busPrices[busNumber - 2] + " $";
            }
            else if (1 == busStatus)
            {
                HideLockAndResetPriceAfterInApp();
            }
        }
        else if (busNumber == 1)
        {
            HideLockAndResetPriceAfterInApp();
        }
    }

    /// <summary>
    /// Used for owned buses: it hides the lock marker and buy button and clears the price text.
    /// </summary>
    void HideLockAndResetPriceAfterInApp()
    {
        if (Locked)
        {
            Locked.SetActive(false);
        }
        else if (Locked != null)
        {
            GameObject.Find("locked").SetActive(false);
        } 
        if (BuyButton) {
            BuyButton.SetActive(false);
        }
        else if (BuyButton != null) {
            GameObject.Find("Buy").SetActive(false);
        }
        if (BusPriceText) {
            BusPriceText.text = string.Empty;
        }
        else if (BusPriceText != null) {
            GameObject.Find("BusPrice").GetComponent<Text>().text = string.Empty;
        }
    }

    public void BuyButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        int userCash = PlayerPrefs.GetInt("UserCash");
        // Precondition: currentBus is at least 2. With 1500 cash and a price of 2000,
        // NotEnoughCashDialog opens instead of BuyDialog.
        if (userCash >= busPrices[currentBus - 2])
        {
            BuyDialog.SetActive(true);
            // Both outcomes hide the lock, buy button and arrows so that only the dialog stays up;
            // the dialog handlers restore them.
            HideLockedButtons();
        }
        else
        {
            NotEnoughCashDialog.SetActive(true);
            HideLockedButtons();
        }
    }

    void HideLockedButtons()
    {
        BuyButton.SetActive(false);
        Locked.SetActive(false);
        leftButton.SetActive(false);
        rightButton.SetActive(false);
    }

    void ShowLockedButtons()
    {
        BuyButton.SetActive(true);
        Locked.SetActive(true);
        leftButton.SetActive(true);
        rightButton.SetActive(true);
    }

    public void OkButtonNotEnoughCash()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        NotEnoughCashDialog.SetActive(false);
        // Cash was short, so the bus stays locked and its lock and buy button come back.
        ShowLockedButtons();
    }

    public void NoButtonClickedBuyDialog()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        BuyDialog.SetActive(false);
        ShowLockedButtons();
    }

    public void YesButtonClickedBuyDialog()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        // The lock and buy button stay hidden from BuyButtonClicked, which matches the bus now
        // being owned.
        BuyDialog.SetActive(false);
        leftButton.SetActive(true);
        rightButton.SetActive(true);
        PlayerPrefs.SetInt("Bus" + currentBus + "Status", 1);
        int userCash = PlayerPrefs.GetInt("UserCash");
        // For example, 3000 saved cash minus a 2000 price leaves 1000, which is saved and shown.
        userCash -= busPrices[currentBus - 2];
        PlayerPrefs.SetInt("UserCash", userCash);
        cashText.text = userCash + string.Empty;
    }

    public void nextButtonClicked()
    {
    }


    public void SelectButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        int busStatus = PlayerPrefs.GetInt("Bus" + currentBus + "Status");
        // Bus 1 counts as owned without a saved key; any other bus needs status 1, or else the buy
        // flow starts as if Buy had been pressed.
        if (busStatus == 1 || currentBus == 1)
        {
            PlayerPrefs.SetInt("SelectedBus", currentBus);

            // Kept in a field so that loadLevel, run later by Invoke, can build the scene name.
            currentlevel = PlayerPrefs.GetInt("CurrentLevel");
            GameObject.Find("Loading").GetComponent<Image>().enabled=true;
            Invoke("showAd",1.2f);
        }
        else
        {

            BuyButtonClicked();
        }
    }

    void showAd() {
        GameObject.FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        Invoke("loadLevel",.8f);
    }


    void loadLevel() {

        // A saved CurrentLevel of 3 loads the scene named "Level3".
        Application.LoadLevel("Level"+currentlevel);

    }

    public void VideoButtonClicked(){
		// Cash is credited as soon as an ad is ready, before it is shown: 1000 saved becomes 1500.
		// When no ad is ready nothing is credited, but the click sound still plays.
		if (Advertisement.IsReady()) {
		int userCash = PlayerPrefs.GetInt("UserCash");
		userCash += 500;
		PlayerPrefs.SetInt("UserCash", userCash);
		cashText.text = userCash + string.Empty;
			Advertisement.Show();
		}
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
	}
}
