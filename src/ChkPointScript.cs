/*
 * Records a checkpoint when the player enters this trigger: the object's world position and local
 * rotation are stored in RsetScript's static fields, and chkp is hidden.
 */
using UnityEngine;

public class ChkPointScript : MonoBehaviour {

	public GameObject chkp;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter (Collider other){

		// Checkpoints other than the one named Start also run the player's checkpoint pop-up
		// animation and play the checkpoint sound.
		if ((other.gameObject.tag == "Player")&&(transform.gameObject.name!="Start")){
            print("renrelia");
		
			RsetScript.chkPointP = transform.position  ;
			RsetScript.chkPointR = transform.localRotation;

            FindObjectOfType<playercontroller>().CheckPointPopUpText.GetComponent<Animator>().SetBool("isCoin", true);
            StartCoroutine(FindObjectOfType<playercontroller>().CoinTextPopReturn());

			chkp.SetActive(false);
			GameObject.Find("checkpointsound").GetComponent <AudioSource>().Play();

		}	
		
		
		if ((other.gameObject.tag == "Player")&&(transform.gameObject.name=="Start")){
			
			print("renrelia1");			
			RsetScript.chkPointP = transform.position  ;
			RsetScript.chkPointR = transform.localRotation;

			chkp.SetActive(false);
		}
		
	}


}
