/*
 * On start, finds the scene object named Levels and reads the saved CurrentLevel, which defaults
 * to 1.
 */
using UnityEngine;
using Soomla;
using Soomla.Store;
using UnityEngine.UI;

public class LevelManagerScript : MonoBehaviour {

	private GameObject LevelParent;

	public Text LevelText;

	void Start () {


		LevelParent = GameObject.Find ("Levels");
		int completedLevel = PlayerPrefs.GetInt("CurrentLevel", 1);

	}

	void Update () {
		
	}
}
