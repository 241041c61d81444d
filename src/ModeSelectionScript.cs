/*
 * Menu buttons that save the play mode in PlayerPrefs under "SelectedMode" (1, 2 or 3 by button)
 * and load level selection, or go back to the main menu. Each plays the "buttonclick" sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ModeSelectionScript : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {

	}

    public void FreeModeClicked()
    {
        PlayerPrefs.SetInt("SelectedMode", 1);
        SceneManager.LoadScene("LevelSelection");
		// LoadScene takes effect later in the frame, so the current scene's sound object can still
		// be found here.
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
    }

    public void TimeTrialModeClicked()
    {
        PlayerPrefs.SetInt("SelectedMode", 2);
        SceneManager.LoadScene("LevelSelection");
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
    }

    public void ArcadeModeClicked()
    {
        PlayerPrefs.SetInt("SelectedMode", 3);
        SceneManager.LoadScene("LevelSelection");
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
    }

	public void backbuttonclicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		SceneManager.LoadScene ("MainMenu");
	}
}
