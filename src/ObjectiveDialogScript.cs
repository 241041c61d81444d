/*
 * Shows or hides the objective dialog; its OK button restores time, shows the gameplay buttons and
 * marks the game as started.
 */
using UnityEngine;

public class ObjectiveDialogScript : MonoBehaviour {

	public GameObject ObjectiveDialog;
	public GameObject ok;

	// Use this for initialization
	void Start () {
	
	}
	
	public void ShowObjectiveDialog()
	{
		ObjectiveDialog.SetActive (true);
	}

	public void HideObjectiveDialog()
	{
		ObjectiveDialog.SetActive (false);
	}

	public void OkButtonClicked()
	{
		// Resetting timeScale first lets play continue even if the dialog was opened while time
		// was frozen.
		Time.timeScale = 1;
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		FindObjectOfType<GameplayScript>().ShowGameButtons();

		GameplayScript.isGameStarted = true;
		ok.SetActive(false);
		HideObjectiveDialog ();
	}







}
