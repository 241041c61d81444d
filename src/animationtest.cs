/*
 * Runs a workout level on an animated model. Each rep method adds one to a shared score and shows
 * it in CountText. Reaching its target either chains into a second exercise, which resets the
 * score and reopens TaskDialog, or ends the level. Ending swaps back to Player1, hides the
 * handler's buttons and time bar, and calls GameplayScript's completion path. ChangeWarmUp picks
 * the first task from currentLevel.
 */
using UnityEngine;
using UnityEngine.UI;
public class animationtest : MonoBehaviour
{
	public GameObject Player1;
	public RuntimeAnimatorController PushUpAnim;
	public RuntimeAnimatorController SitupsAnim;
	public RuntimeAnimatorController BicycleCrunchesAnim;
	public GameObject[] Days;
	bool iscomplete;
	public GameObject TaskDialog;
	public Text TaskText;
	public Text CountText;
	/// <summary>
	/// Rep count shared by every exercise method; it is cleared only in myscript, SitUpsAnim and
	/// CleanJerkAnim, where one exercise hands off to the next.
	/// </summary>
	int score;
	/// <summary>
	/// Read once in Start from the CurrentLevel preference and used as the index into Days, so it
	/// must be below Days.Length.
	/// </summary>
	int currentLevel;
	public GameObject joystick;

	public GameObject Rod;
	public GameObject DumbellRod;

	// Use this for initialization
	void Start()
	{
		currentLevel = PlayerPrefs.GetInt ("CurrentLevel");
	}

	// Update is called once per frame
	void Update()
	{
		if (iscomplete) {

			FindObjectOfType<PlayerAnimationsHandler> ().btns.SetActive (false);
			FindObjectOfType<PlayerAnimationsHandler> ().timeBar.SetActive (false);
			FindObjectOfType<GameplayScript> ().HideGameButtons ();
			FindObjectOfType<GameplayScript>().GameCompleteForAdsCalling();
			iscomplete = false;
	
		}
	}

	/// <summary>
	/// Counts a rep of the first exercise; at 20 it switches to a front-raise task, whose target of
	/// 5 is the one ChangeFrontRaise checks.
	/// </summary>
	public void myscript()
	{
		score++;
		print ("score = "+score);
		CountText.text = score.ToString();
		print("animation calling");
		// The checks use ==, so the score must pass through exactly 20; a score that started above
		// it would never trigger the switch.
		if (score == 20) {
			PlayerAnimationsHandler.IsTimeStarted = false;
			gameObject.SetActive (false);
			Player1.SetActive (true);
			TaskDialog.SetActive (true);
			TaskText.text = "Perform 5 FrontRaise In 60 Seconds.";
			FindObjectOfType<PlayerAnimationsHandler> ().joystick.SetActive (true);

			FindObjectOfType<PlayerAnimationsHandler> ().btns.SetActive (false);
			FindObjectOfType<PlayerAnimationsHandler> ().timeBar.SetActive (false);
			// Child 2 of the level's Days entry marks the second exercise, while ChangeWarmUp
			// turns on child 1 for the first.
			Days [currentLevel].transform.GetChild (2).gameObject.SetActive (true);
			// Reset so the follow-up exercise counts from zero; a leftover 20 would already be
			// past the 5 that ChangeFrontRaise compares against.
			score = 0;
			CountText.text = score.ToString();
			CountText.GetComponent<Text> ().enabled = false;
			FindObjectOfType<GameplayScript> ().currentTime = 90;
		}
	}


	/// <summary>
	/// Same flow as myscript: 20 sit-ups switch to a squats task, whose target of 10 is the one
	/// ChangeSquats checks.
	/// </summary>
	public void SitUpsAnim()
	{
		score++;
		print ("score = "+score);
		CountText.text = score.ToString();
		print("animation calling");
		if (score == 20) {
			PlayerAnimationsHandler.IsTimeStarted = false;
			gameObject.SetActive (false);
			Player1.SetActive (true);
			TaskText.text = "Perform 10 Squats In 60 Seconds.";
			TaskDialog.SetActive (true);
			FindObjectOfType<PlayerAnimationsHandler> ().joystick.SetActive (true);

			FindObjectOfType<PlayerAnimationsHandler> ().btns.SetActive (false);
			FindObjectOfType<PlayerAnimationsHandler> ().timeBar.SetActive (false);
			Days [currentLevel].transform.GetChild (2).gameObject.SetActive (true);
			score = 0;
			CountText.text = score.ToString();
			CountText.GetComponent<Text> ().enabled = false;
			FindObjectOfType<GameplayScript> ().currentTime = 90;
		}
	}
	/// <summary>
	/// A final exercise: at 30 reps it ends the level instead of chaining, so score is not reset
	/// here.
	/// </summary>
	public void BicycleAnim()
	{
		score++;
		print ("score = "+score);
		CountText.text = score.ToString();
		print("animation calling");
		if (score == 30) {
			PlayerAnimationsHandler.IsTimeStarted = false;
			gameObject.SetActive (false);
			Player1.SetActive (true);

			FindObjectOfType<PlayerAnimationsHandler> ().btns.SetActive (false);
			FindObjectOfType<PlayerAnimationsHandler> ().timeBar.SetActive (false);
			FindObjectOfType<GameplayScript> ().HideGameButtons ();
			FindObjectOfType<GameplayScript>().GameCompleteForAdsCalling();
		}
	}
	public void HighPullAnim()
	{
		score++;
		print ("score = "+score);
		CountText.text = score.ToString();
		print("animation calling");
		if (score == 20) {
			PlayerAnimationsHandler.IsTimeStarted = false;
			gameObject.SetActive (false);
			Player1.SetActive (true);
			FindObjectOfType<PlayerAnimationsHandler> ().btns.SetActive (false);
			FindObjectOfType<PlayerAnimationsHandler> ().timeBar.SetActive (false);
			FindObjectOfType<GameplayScript> ().HideGameButtons ();
			FindObjectOfType<GameplayScript>().GameCompleteForAdsCalling();
		}
	}

	/// <summary>
	/// Switches to the push-up controller at speed 0.2 and shifts the model 0.5 along x and 0.2
	/// along y. The shift adds to the current position, so each call moves it again.
	/// </summary>
	void ChangePushUpAnim()
	{
		print ("ChangeAnim");
		gameObject.GetComponent<Animator> ().runtimeAnimatorController = PushUpAnim;
		gameObject.GetComponent<Animator> ().speed = 0.2f;
		gameObject.transform.position = new Vector3 (gameObject.transform.position.x + 0.5f,  gameObject.transform.position.y + 0.2f, gameObject.transform.position.z);
	}
	/// <summary>
	/// Counts front raises; the target of 5 is reachable because myscript reset score to 0 before
	/// this exercise began.
	/// </summary>
	void ChangeFrontRaise()
	{
		score++;
		print ("score = "+score);
		CountText.text = score.ToString();
		print("animation calling");
		if (score == 5) {
			PlayerAnimationsHandler.IsTimeStarted = false;
			gameObject.SetActive (false);
			Player1.SetActive (true);

			FindObjectOfType<PlayerAnimationsHandler> ().btns.SetActive (false);
			FindObjectOfType<PlayerAnimationsHandler> ().timeBar.SetActive (false);
			FindObjectOfType<GameplayScript> ().HideGameButtons ();
			FindObjectOfType<GameplayScript>().GameCompleteForAdsCalling();
		}
	}
	void BicepCurl()
	{
		score++;
		print ("score = "+score);
		CountText.text = score.ToString();
		print("animation calling");
		if (score == 10) {
			PlayerAnimationsHandler.IsTimeStarted = false;
			gameObject.SetActive (false);
			Player1.SetActive (true);

			FindObjectOfType<PlayerAnimationsHandler> ().btns.SetActive (false);
			FindObjectOfType<PlayerAnimationsHandler> ().timeBar.SetActive (false);
			FindObjectOfType<GameplayScript> ().HideGameButtons ();
			FindObjectOfType<GameplayScript>().GameCompleteForAdsCalling();
		}
	}

	/// <summary>
	/// Like ChangePushUpAnim but with the sit-ups controller and a 0.8 shift toward negative x.
	/// ChangeBicycleAnim applies the same shift, so if both run, the model ends 1.6 left of its
	/// start.
	/// </summary>
	void ChangeSitUpAnim()
	{
		print ("ChangeAnim");
		gameObject.GetComponent<Animator> ().runtimeAnimatorController = SitupsAnim;
		gameObject.GetComponent<Animator> ().speed = 0.2f;
		gameObject.transform.position = new Vector3 (gameObject.transform.position.x - 0.8f,  gameObject.transform.position.y, gameObject.transform.position.z);
	}
	void ChangeBicycleAnim()
	{
		print ("ChangeAnim");
		gameObject.GetComponent<Animator> ().runtimeAnimatorController = BicycleCrunchesAnim;
		gameObject.GetComponent<Animator> ().speed = 0.2f;
		gameObject.transform.position = new Vector3 (gameObject.transform.position.x - 0.8f,  gameObject.transform.position.y, gameObject.transform.position.z);
	}

	/// <summary>
	/// Ends the warm-up by giving control back to Player1 with physics enabled, then shows the
	/// level's first task and turns on child 1 of its Days entry. Levels outside 0..9 change no
	/// text or Days entry, and TaskDialog opens with whatever text it already had.
	/// </summary>
	void ChangeWarmUp()
	{
		Player1.SetActive (true);
		Player1.GetComponent<Rigidbody> ().isKinematic = false;
		gameObject.SetActive (false);
		TaskDialog.SetActive (true);
		if (currentLevel == 0) {
			TaskText.text = "Burn Some Calories By Running On Treadmill.";
			Days [0].transform.GetChild (1).gameObject.SetActive (true);
		}
		if (currentLevel == 1)
		{
			TaskText.text = "Perform 20 PushUps In 60 Seconds.";
			Days [1].transform.GetChild (1).gameObject.SetActive (true);
		}
		if (currentLevel == 2) {
			TaskText.text = "Perform 20 SitUps In 60 Seconds.";
			Days [2].transform.GetChild (1).gameObject.SetActive (true);
		}
		if (currentLevel == 3) {
			TaskText.text = "Perform 20 HighPulls In 90 Seconds.";
			Days [3].transform.GetChild (1).gameObject.SetActive (true);
		}
		if (currentLevel == 4) {
			TaskText.text = "Perform 10 Bicep Curl In 90 Seconds.";
			Days [4].transform.GetChild (1).gameObject.SetActive (true);
		}
		if (currentLevel == 5) {
			TaskText.text = "Perform 30 Bicycle Crunches In 90 Seconds.";
			Days [5].transform.GetChild (1).gameObject.SetActive (true);
		}
		if (currentLevel == 6) {
			TaskText.text = "Hit The Punching Bag for complete body workout.";
			Days [6].transform.GetChild (1).gameObject.SetActive (true);
		}
		if (currentLevel == 7) {
			TaskText.text = "Perform Clean & Jerk Workout.";
			Days [7].transform.GetChild (1).gameObject.SetActive (true);
		}
		if (currentLevel == 8) {
			TaskText.text = "Burn Some Calories By Running On Treadmill.";
			Days [8].transform.GetChild (1).gameObject.SetActive (true);
		}
		if (currentLevel == 9) {
			TaskText.text = "Perform 20 PushUps In 90 Seconds.";
			Days [9].transform.GetChild (1).gameObject.SetActive (true);
		}

	}
	/// <summary>
	/// Shared by treadmilanim and PunchingBag and only ever set to false here, so once either body
	/// runs, later calls of both do nothing.
	/// </summary>
	bool isPending = true;
	void ChangeTreadmil()
	{
		// Repeated events queue more delayed calls; isPending drops all but the first.
		Invoke("treadmilanim",5f);		
	}

	/// <summary>
	/// Runs 5 seconds after ChangeTreadmil: ends the treadmill stage, disables ExampleClass on the
	/// handler's treadmill, marks child 2 of the level's Days entry and opens the jumping task.
	/// </summary>
	void treadmilanim()
	{
		if (isPending == true) {
			gameObject.SetActive (false);
			Player1.SetActive (true);
			Days [currentLevel].transform.GetChild (2).gameObject.SetActive (true);
			FindObjectOfType<PlayerAnimationsHandler> ().treadmill.GetComponent<ExampleClass> ().enabled = false;			
			TaskDialog.SetActive (true);
			TaskText.text = "Burn Some Calories By Jumping 30 times in 60 Seconds.";
			isPending = false;
		}
	}

	/// <summary>
	/// Delays the end of the punching-bag exercise by 5 seconds; the level then completes in
	/// PunchingBag, behind the same isPending guard as the treadmill.
	/// </summary>
	void ChangePunchingBag()
	{
		Invoke("PunchingBag",5f);	
	}
	void PunchingBag()
	{
		if (isPending == true) {
			gameObject.SetActive (false);
			Player1.SetActive (true);	
			isPending = false;
			FindObjectOfType<PlayerAnimationsHandler> ().btns.SetActive (false);
			FindObjectOfType<PlayerAnimationsHandler> ().timeBar.SetActive (false);
			FindObjectOfType<GameplayScript> ().HideGameButtons ();
			FindObjectOfType<GameplayScript>().GameCompleteForAdsCalling();

		}
	}


	/// <summary>
	/// Counts jumps for the treadmill follow-up and ends the level at 30.
	/// </summary>
	void Jumping()
	{
		score++;
		print ("score = "+score);
		CountText.text = score.ToString();
		print("animation calling");
		if (score == 30) {
			PlayerAnimationsHandler.IsTimeStarted = false;
			gameObject.SetActive (false);
			Player1.SetActive (true);
			FindObjectOfType<PlayerAnimationsHandler> ().btns.SetActive (false);
			FindObjectOfType<PlayerAnimationsHandler> ().timeBar.SetActive (false);
			FindObjectOfType<GameplayScript> ().HideGameButtons ();
			FindObjectOfType<GameplayScript>().GameCompleteForAdsCalling();
		}
	}

	/// <summary>
	/// Closes the task dialog and shows the joystick assigned on this component.
	/// </summary>
	public void OKbtnClicked()
	{
		TaskDialog.SetActive (false);
		joystick.SetActive (true);
	}

	void ChangeSquats()
	{
		score++;
		print ("score = "+score);
		CountText.text = score.ToString();
		print("animation calling");
		if (score == 10) {
			PlayerAnimationsHandler.IsTimeStarted = false;
			gameObject.SetActive (false);
			Player1.SetActive (true);
			FindObjectOfType<PlayerAnimationsHandler> ().btns.SetActive (false);
			FindObjectOfType<PlayerAnimationsHandler> ().timeBar.SetActive (false);
			FindObjectOfType<GameplayScript> ().HideGameButtons ();
			FindObjectOfType<GameplayScript>().GameCompleteForAdsCalling();
		}
	}

	/// <summary>
	/// Hands off from clean &amp; jerk to overhead squats without counting reps. It makes the same
	/// stage change as myscript, and also shows DumbellRod and hides Rod.
	/// </summary>
	public void CleanJerkAnim()
	{		
		gameObject.SetActive (false);
		Player1.SetActive (true);
		TaskText.text = "Perform 20 OverHead Squats In 60 Seconds.";
		TaskDialog.SetActive (true);
		FindObjectOfType<PlayerAnimationsHandler> ().joystick.SetActive (true);

		FindObjectOfType<PlayerAnimationsHandler> ().btns.SetActive (false);
		FindObjectOfType<PlayerAnimationsHandler> ().timeBar.SetActive (false);
		Days [currentLevel].transform.GetChild (2).gameObject.SetActive (true);
		score = 0;
		CountText.text = score.ToString();
		DumbellRod.SetActive (true);
		Rod.SetActive (false);
		CountText.GetComponent<Text> ().enabled = false;
		FindObjectOfType<GameplayScript> ().currentTime = 90;
	}

	void ChangeOverHeadSquats()
	{
		score++;
		print ("score = "+score);
		CountText.text = score.ToString();
		print("animation calling");
		if (score == 20) {
			PlayerAnimationsHandler.IsTimeStarted = false;
			gameObject.SetActive (false);
			Player1.SetActive (true);
			FindObjectOfType<PlayerAnimationsHandler> ().btns.SetActive (false);
			FindObjectOfType<PlayerAnimationsHandler> ().timeBar.SetActive (false);
			FindObjectOfType<GameplayScript> ().HideGameButtons ();
			FindObjectOfType<GameplayScript>().GameCompleteForAdsCalling();
		}
	}
	/// <summary>
	/// Reverses the rod swap made in CleanJerkAnim, showing Rod and hiding DumbellRod.
	/// </summary>
	void PickDumbellRod()
	{
		DumbellRod.SetActive (false);
		Rod.SetActive (true);
	}

}
