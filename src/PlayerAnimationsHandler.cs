/*
 * Walking-player script that swaps itself for an exercising model when it enters a tagged exercise
 * trigger. Each branch of OnTriggerEnter hides the trigger and deactivates this object. It then
 * activates Player2 or a dedicated treadmill or punching-bag model, sets its Animator controller
 * and speed, and shows any props. Most branches also show the score, action buttons and time bar
 * and set the static IsTimeStarted. Every branch hides the joystick and clears its static axes and
 * stick position; Update keeps Player2 on this object while it is active.
 */
using UnityEngine;
using CnControls;
using UnityEngine.UI;

public class PlayerAnimationsHandler : MonoBehaviour {

	public GameObject Player2;
	public GameObject PlayerTreadmil;
	public GameObject PlayerPunchingBag;
	public RuntimeAnimatorController IdleToPushUpAnim;
	public RuntimeAnimatorController IdleToSitupsAnim;
	public RuntimeAnimatorController WarmUpAnim;
	public RuntimeAnimatorController TreadmilAnim;
	public RuntimeAnimatorController JumpingJackAnim;
	public RuntimeAnimatorController FrontRaiseAnim;
	public RuntimeAnimatorController SquatsAnim;
	public RuntimeAnimatorController  HighPullAnim;
	public RuntimeAnimatorController BicepCurlAnim;
	public RuntimeAnimatorController IdleToBicycleAnim;
	public RuntimeAnimatorController CleanJerkAnim;
	public RuntimeAnimatorController  OverHeadSquatsAnim;

	 /// <summary>
	 /// Static, so its value persists across scene loads; this class only ever sets it true.
	 /// </summary>
	 public static  bool IsTimeStarted=false;

	public GameObject btns;
	public GameObject timeBar;
	public Text ScoreText;

	bool isFast;

	public GameObject joystick;

	public GameObject dumbul1;
	public GameObject dumbul2;

	public GameObject Rod;
	public GameObject DumbellRod;
	public GameObject OverHeadRod;

	bool iscollide=true;

	public GameObject treadmill;




	
	// Use this for initialization
	void Start () {


		

	

	}
	
	// Update is called once per frame
	void Update () {

		if (iscollide) {

			// Keeps the exercise model at the walking player's spot, so Player2 appears where the
			// trigger was entered.
			Player2.transform.position=gameObject.transform.position;
			


		}


		if (isFast) {
			print ("isfast");
			// Sets normal playback speed while isFast is true, replacing the 0.2 rate several
			// exercises use.
			Player2.GetComponent<Animator>().speed = 1;


		}





	
	}


	void OnTriggerEnter(Collider other)
	{
		

		// Tags are compared exactly, including the spaces and ampersand in "Clean & Jerk" and
		// "OverHead Squats".
		if (other.gameObject.tag.Equals ("PushUp")) {

			// Hiding the trigger first keeps this station from firing again.
			other.gameObject.SetActive(false);

			ScoreText.GetComponent<Text>().enabled = true;
			
			Player2.SetActive(true);
			
			// Deactivating this object stops its Update, so Player2 stays at the position from the
			// last Update.
			this.gameObject.SetActive(false);
			
			// PushUp, SitUp and BicycleCrunches leave the Animator speed unchanged; most other
			// exercises set 0.2.
			Player2.GetComponent<Animator>().runtimeAnimatorController = IdleToPushUpAnim;

			btns.SetActive(true);

			// Static flag set together with showing the time bar when a timed exercise begins.
			IsTimeStarted = true;
			timeBar.SetActive(true);

			joystick.SetActive(false);


			// The joystick is hidden mid-drag, so zeroing both axes and moving the stick back to
			// its start point clears the last input it held.
			SimpleJoystick.HorizintalAxis.Value = 0;
			SimpleJoystick.VerticalAxis.Value = 0;

			SimpleJoystick._stickTransform.anchoredPosition = SimpleJoystick._initialStickPosition;

		}

		else if (other.gameObject.tag.Equals ("FrontRaise")) {
			
			other.gameObject.SetActive(false);
			
			ScoreText.GetComponent<Text>().enabled = true;
			
			Player2.SetActive(true);
			
			this.gameObject.SetActive(false);
			
			Player2.GetComponent<Animator>().runtimeAnimatorController = FrontRaiseAnim;
			// Plays the clip at a fifth of normal speed.
			Player2.GetComponent<Animator>().speed = 0.2f;
			
			// Dumbbell props, also shown for BicepsCurl.
			dumbul1.SetActive(true);

			dumbul2.SetActive(true);
			
			btns.SetActive(true);
			
			
			
			IsTimeStarted = true;
			timeBar.SetActive(true);

			joystick.SetActive(false);

			SimpleJoystick.HorizintalAxis.Value = 0;
			SimpleJoystick.VerticalAxis.Value = 0;
			
			SimpleJoystick._stickTransform.anchoredPosition = SimpleJoystick._initialStickPosition;
		}



		else if (other.gameObject.tag.Equals ("SitUp")) {

			other.gameObject.SetActive(false);

				ScoreText.GetComponent<Text>().enabled = true;

			Player2.SetActive(true);

			this.gameObject.SetActive(false);

			Player2.GetComponent<Animator>().runtimeAnimatorController = IdleToSitupsAnim;

				btns.SetActive(true);
			
				IsTimeStarted = true;
			
			timeBar.SetActive(true);

			joystick.SetActive(false);

			SimpleJoystick.HorizintalAxis.Value = 0;
			SimpleJoystick.VerticalAxis.Value = 0;
			
			SimpleJoystick._stickTransform.anchoredPosition = SimpleJoystick._initialStickPosition;
		}



		else if (other.gameObject.tag.Equals ("HighPull")) {
			
			other.gameObject.SetActive(false);
			
			ScoreText.GetComponent<Text>().enabled = true;



			
			Player2.SetActive(true);
			
			this.gameObject.SetActive(false);



			// Rod prop shown only for HighPull; Clean & Jerk and OverHead Squats show DumbellRod
			// and OverHeadRod instead.
			Rod.SetActive(true);
			
			Player2.GetComponent<Animator>().runtimeAnimatorController = HighPullAnim;
			Player2.GetComponent<Animator>().speed = 0.2f;
			btns.SetActive(true);
			IsTimeStarted = true;
			
			timeBar.SetActive(true);

			joystick.SetActive(false);



			SimpleJoystick.HorizintalAxis.Value = 0;
			SimpleJoystick.VerticalAxis.Value = 0;
			
			SimpleJoystick._stickTransform.anchoredPosition = SimpleJoystick._initialStickPosition;
		}

		else if (other.gameObject.tag.Equals ("BicepsCurl")) {
			
			other.gameObject.SetActive(false);
			
			ScoreText.GetComponent<Text>().enabled = true;
			
			Player2.SetActive(true);
			
			this.gameObject.SetActive(false);
			
			Player2.GetComponent<Animator>().runtimeAnimatorController = BicepCurlAnim;
			Player2.GetComponent<Animator>().speed = 0.2f;
			btns.SetActive(true);

			dumbul1.SetActive(true);
			dumbul2.SetActive(true);

			IsTimeStarted = true;
			
			timeBar.SetActive(true);

			joystick.SetActive(false);


			SimpleJoystick.HorizintalAxis.Value = 0;
			SimpleJoystick.VerticalAxis.Value = 0;
			
			SimpleJoystick._stickTransform.anchoredPosition = SimpleJoystick._initialStickPosition;
		}

		else if (other.gameObject.tag.Equals ("Squats")) {
			
			other.gameObject.SetActive(false);
			
			ScoreText.GetComponent<Text>().enabled = true;

			Player2.SetActive(true);
			
			this.gameObject.SetActive(false);
			
			Player2.GetComponent<Animator>().runtimeAnimatorController = SquatsAnim;
			Player2.GetComponent<Animator>().speed = 0.2f;
			btns.SetActive(true);
			IsTimeStarted = true;
			
			timeBar.SetActive(true);
			joystick.SetActive(false);

			SimpleJoystick.HorizintalAxis.Value = 0;
			SimpleJoystick.VerticalAxis.Value = 0;
			
			SimpleJoystick._stickTransform.anchoredPosition = SimpleJoystick._initialStickPosition;
		}

		else if (other.gameObject.tag.Equals ("WarmUp")) {
			
			other.gameObject.SetActive(false);

			// Set kinematic before deactivation; WarmUp shows no score, buttons or timer, only the
			// animation.
			this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			
			Player2.SetActive(true);
			
			this.gameObject.SetActive(false);
			
			Player2.GetComponent<Animator>().runtimeAnimatorController = WarmUpAnim;
			joystick.SetActive(false);

			SimpleJoystick.HorizintalAxis.Value = 0;
			SimpleJoystick.VerticalAxis.Value = 0;
			
			SimpleJoystick._stickTransform.anchoredPosition = SimpleJoystick._initialStickPosition;
		}

		else if (other.gameObject.tag.Equals ("Treadmil")) {
			
			other.gameObject.SetActive(false);
		

			this.gameObject.SetActive(false);
			
			// Treadmill and punching bag use their own player models instead of Player2, with no
			// score, buttons or timer.
			PlayerTreadmil.SetActive(true);
			joystick.SetActive(false);

			SimpleJoystick.HorizintalAxis.Value = 0;
			SimpleJoystick.VerticalAxis.Value = 0;
			
			SimpleJoystick._stickTransform.anchoredPosition = SimpleJoystick._initialStickPosition;
			// Enables the ExampleClass component on the treadmill object.
			treadmill.GetComponent<ExampleClass> ().enabled = true;
		}

		else if (other.gameObject.tag.Equals ("PunchingBag")) {
			
			other.gameObject.SetActive(false);
			

			
			this.gameObject.SetActive(false);
			
			PlayerPunchingBag.SetActive(true);

			// Lowers the punching-bag model 0.7 units on y each time this runs, e.g. from 1.0 to
			// 0.3.
			PlayerPunchingBag.transform.position=new Vector3(PlayerPunchingBag.transform.position.x,PlayerPunchingBag.transform.position.y-0.7f,PlayerPunchingBag.transform.position.z);

			joystick.SetActive(false);

			SimpleJoystick.HorizintalAxis.Value = 0;
			SimpleJoystick.VerticalAxis.Value = 0;
			
			SimpleJoystick._stickTransform.anchoredPosition = SimpleJoystick._initialStickPosition;
			
		}


		else if (other.gameObject.tag.Equals ("JumpingJack")) {
			
			other.gameObject.SetActive(false);

			ScoreText.GetComponent<Text>().enabled = true;

		
			
			btns.SetActive(true);
			this.gameObject.SetActive(false);
			
			Player2.SetActive(true);

			// Sets GameplayScript.currentTime to 60 before the timer starts for this exercise.
			FindObjectOfType<GameplayScript>().currentTime= 60;
			
			Player2.GetComponent<Animator>().runtimeAnimatorController = JumpingJackAnim;
			Player2.GetComponent<Animator>().speed = 0.2f;
			IsTimeStarted = true;
			
			timeBar.SetActive(true);
			joystick.SetActive(false);
			
			SimpleJoystick.HorizintalAxis.Value = 0;
			SimpleJoystick.VerticalAxis.Value = 0;
			
			SimpleJoystick._stickTransform.anchoredPosition = SimpleJoystick._initialStickPosition;
		}


		else if (other.gameObject.tag.Equals ("BicycleCrunches")) {
			
			other.gameObject.SetActive(false);
			
			ScoreText.GetComponent<Text>().enabled = true;
			
			Player2.SetActive(true);
			
			this.gameObject.SetActive(false);
			
			Player2.GetComponent<Animator>().runtimeAnimatorController = IdleToBicycleAnim;
			btns.SetActive(true);
			IsTimeStarted = true;
			
			timeBar.SetActive(true);

			joystick.SetActive(false);

			SimpleJoystick.HorizintalAxis.Value = 0;
			SimpleJoystick.VerticalAxis.Value = 0;
			
			SimpleJoystick._stickTransform.anchoredPosition = SimpleJoystick._initialStickPosition;
		}



		else if (other.gameObject.tag.Equals ("Clean & Jerk")) {
			
			// Clean & Jerk shows the DumbellRod prop and animation but not the score, buttons or
			// timer.
			other.gameObject.SetActive(false);
		
			
			Player2.SetActive(true);
			
			DumbellRod.SetActive(true);
			
			this.gameObject.SetActive(false);
			
			Player2.GetComponent<Animator>().runtimeAnimatorController = CleanJerkAnim;
			Player2.GetComponent<Animator>().speed = 0.2f;

			joystick.SetActive(false);

			SimpleJoystick.HorizintalAxis.Value = 0;
			SimpleJoystick.VerticalAxis.Value = 0;
			
			SimpleJoystick._stickTransform.anchoredPosition = SimpleJoystick._initialStickPosition;
		}

		else if (other.gameObject.tag.Equals ("OverHead Squats")) {
			
			other.gameObject.SetActive(false);
			
			ScoreText.GetComponent<Text>().enabled = true;
		
			Player2.SetActive(true);

			// OverHeadRod is shown only for this exercise.
			OverHeadRod.SetActive(true);
			
			this.gameObject.SetActive(false);
			
			Player2.GetComponent<Animator>().runtimeAnimatorController = OverHeadSquatsAnim;
			Player2.GetComponent<Animator>().speed = 0.2f;
			btns.SetActive(true);
			IsTimeStarted = true;
			
			timeBar.SetActive(true);
			
			joystick.SetActive(false);

			SimpleJoystick.HorizintalAxis.Value = 0;
			SimpleJoystick.VerticalAxis.Value = 0;
			
			SimpleJoystick._stickTransform.anchoredPosition = SimpleJoystick._initialStickPosition;
		}
	}
}
