using UnityEngine;

public class StuntFinalPosition : MonoBehaviour {


 /// <summary>
 /// Static, so Start resets it; otherwise a reloaded scene would stay finished.
 /// </summary>
 public   static bool isOver = false;

    string player = "Player";
    // Use this for initialization
    void Start () {
        isOver = false;
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.CompareTag (player) && !isOver) {
			FindObjectOfType<GameplayScript> ().HideGameButtons ();
			// Completion waits 6 s after the Player enters.
			Invoke ("gamecomplete", 6f);
        }

    }

    void gamecomplete()
    {
       FindObjectOfType<GameplayScript>().GameCompleteForAdsCalling();
        isOver = true;
    }

   
}
