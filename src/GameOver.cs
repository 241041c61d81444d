/*
 * Acts as a fail trigger for the player. If Unity Ads has an ad ready, the level is reset through
 * RsetScript and a video is shown when ResetDialogScript.watchvideo is set. Otherwise the game
 * buttons are hidden and the delayed fail sequence starts.
 */
using UnityEngine;
using System;
using UnityEngine.Advertisements;


public class GameOver : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		gameObject.GetComponent<BoxCollider>().enabled = true;
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.GetComponent<Collider>().tag.Equals("Player")) {

            #region again reset

            if (Advertisement.IsReady())
            {
                FindObjectOfType<RsetScript>().reset();
                if (ResetDialogScript.watchvideo)
                {
                    Advertisement.Show();
                }
            }
            else {
                FindObjectOfType<GameplayScript>().HideGameButtons();
                FindObjectOfType<GameplayScript>().GameFailForAdsCalling();
            }

            #endregion


        }
	}
}
