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
			// Completion waits 6 s after the Player enters; isOver is set now, so another collider
			// entering meanwhile queues no second completion.
			Invoke ("gamecomplete", 6f);
			isOver = true;
        }

    }

    void gamecomplete()
    {
       FindObjectOfType<GameplayScript>().GameCompleteForAdsCalling();
        isOver = true;
    }

   
}
