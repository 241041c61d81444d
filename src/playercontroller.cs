/*
 * Drives the player body by force and reacts to level triggers. FixedUpdate pushes the Rigidbody
 * with axis input. Once UP or Right has been called, it uses their on-screen values instead,
 * remapped by the yaw of the "pivot" child, which cameraleft and cameraright turn in 90 degree
 * steps. Triggers teleport the body, swap its look, drop hurdles, collect coins, fire laser
 * buttons and start path animations. Invoke and coroutines freeze the body and release it later.
 * Teleport and crate indices come from GameplayScript.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class playercontroller : MonoBehaviour
{

	public float speed;
	bool isRunning;
	Rigidbody rb;
	MeshRenderer mr;
	public GameObject[] levelscrate;
	public Material[] materials;
	Renderer playerRenderer;
	bool isup;
	bool iscameraleft;
	bool iscameraright;
	public GameObject[] spawnpos;
	float updown;
	float leftright;
	public Text coinstext;
	public static int coinscore;
	int selectedball;
    string spawn1 = "spawn1";
    string  changeball = "changeball";
    string hurdles = "hurdles";
    string button = "button";
    string jetpathanim = "jetpathanim";
    string jetpathdangeranim = "jetpathdangeranim";
    string crate = "crate";
    string hurdlebox = "hurdlebox";
	public static float moveHorizontal;
	public static float moveVertical;
	public GameObject CoinsPopUpText;
    public GameObject CheckPointPopUpText;
	public GameObject BallCameraAnim;
	public GameObject changeBallParticle;
	int cameracount;

    // Use this for initialization
    void Start()
    {


		coinscore = 0;
		mr = GetComponent<MeshRenderer>();
		isRunning = true;
		rb = GetComponent<Rigidbody> ();

		selectedball = PlayerPrefs.GetInt ("SelectedBus");
		playerRenderer = GetComponent<Renderer> ();
	}
	
	void FixedUpdate()
	{
		moveVertical = Input.GetAxis ("Vertical");
		moveHorizontal = Input.GetAxis ("Horizontal");

		// isup is never reset here, so after any on-screen control is used, axis input stops
		// moving the body.
		if (isup )
		{
			moveVertical = updown;
			moveHorizontal = leftright;

			if (transform.Find ("pivot").transform.localEulerAngles.y >= 0) {
				moveVertical = updown;
				moveHorizontal = leftright;
			}
			// The checks run in order and a later match overwrites an earlier one. Yaw 0 to 90 and
			// 180 to 270 keep the axes; 90 to 180 and 270 to 360 swap them. localEulerAngles.y
			// reads in 0 to 360.
			if (transform.Find ("pivot").transform.localEulerAngles.y >= 90f) {
				moveVertical = leftright;
				moveHorizontal = updown;
			}
			if (transform.Find ("pivot").transform.localEulerAngles.y >= 180f) {
				moveVertical = updown;
				moveHorizontal = leftright;
			}
			if (transform.Find ("pivot").transform.localEulerAngles.y >= 270f) {
				moveVertical = leftright;
				moveHorizontal = updown;
			}
		}
		Vector3 movement = new Vector3 (moveHorizontal, 0f, moveVertical);

		rb.AddForce(movement * speed);
	}


	/// <summary>
	/// Sets the sign of forward input by pivot yaw: kept below 180 degrees, negated from 180 on. At
	/// yaw 90 with race 1, updown is 1, and FixedUpdate puts it on moveHorizontal, pushing along
	/// +x.
	/// </summary>
	public void UP(float race)
	{
		isup = true;
			updown = race;
		if (transform.Find ("pivot").transform.localEulerAngles.y >= 0) {
			updown = race;
		}
		if (transform.Find ("pivot").transform.localEulerAngles.y >= 90f) {
			updown = race;
		}
		if (transform.Find ("pivot").transform.localEulerAngles.y >= 180f) {
			updown = -race;
		}
		if (transform.Find ("pivot").transform.localEulerAngles.y >= 270f) {
			updown = -race;
		}


	}

	/// <summary>
	/// Sets the sign of steering by pivot yaw: kept below 90 and from 270 on, negated between them.
	/// At yaw 90 with steer 1, leftright is -1, which FixedUpdate applies along -z.
	/// </summary>
	public void Right(float steer)
	{
		isup = true;

		if (transform.Find ("pivot").transform.localEulerAngles.y >= 0) {
			leftright = steer;
		}
		if (transform.Find ("pivot").transform.localEulerAngles.y >= 90f) {
			leftright = -steer;
		}
		if (transform.Find ("pivot").transform.localEulerAngles.y >= 180f) {
			leftright = -steer;
		}
		if (transform.Find ("pivot").transform.localEulerAngles.y >= 270f) {
			leftright = steer;
		}

	}

	public void cameraleft()
	{
		iscameraleft = true;
		// updown and leftright keep the sign chosen for the old yaw until UP or Right is called
		// again.
		transform.Find ("pivot").transform.localEulerAngles = new Vector3 (transform.Find ("pivot").transform.localEulerAngles.x, transform.Find ("pivot").transform.localEulerAngles.y + 90f, transform.Find ("pivot").transform.localEulerAngles.z);
	}

	public void cameraright()

	{
		
		iscameraright = true;
		transform.Find ("pivot").transform.localEulerAngles = new Vector3 (transform.Find ("pivot").transform.localEulerAngles.x, transform.Find ("pivot").transform.localEulerAngles.y - 90f, transform.Find ("pivot").transform.localEulerAngles.z);
	}

	public IEnumerator CoinTextPopReturn()
	{
		yield return new WaitForSeconds (2f);
		// Clears both popups, so the checkpoint popup is also reset two seconds after a coin.
		CoinsPopUpText.GetComponent<Animator> ().SetBool ("isCoin", false);
        CheckPointPopUpText.GetComponent<Animator>().SetBool("isCoin", false);
	}

	/// <summary>
	/// Runs 1.5 s after the changeball trigger; the new material and physics return 0.1 s later,
	/// and the ball camera closes 1.5 s after that.
	/// </summary>
	void ChangeAnimationOfCamera()
	{
		Instantiate (changeBallParticle, transform.position, Quaternion.identity);
		GameObject.Find("BallChangeSound").GetComponent<AudioSource> ().Play ();
		Invoke ("enablenextcar", 0.1f);
		Invoke ("EnableOriginalCamera", 1.5f);
	}

	void EnableOriginalCamera()
	{
		BallCameraAnim.SetActive (false);
	}

	/// <summary>
	/// Freezes the body while the laser animation plays through the given camera; DeactivateLazers
	/// undoes this and removes both objects after 2 seconds.
	/// </summary>
	void DisableLazers(GameObject lazer,GameObject cam)
	{
		GetComponent<Rigidbody> ().isKinematic = true;
		lazer.GetComponent<Animator> ().SetBool ("islazer", true);
		cam.GetComponent<Camera> ().enabled = true;
		GameObject.Find ("LazerSound").GetComponent<AudioSource> ().Play ();
		StartCoroutine(DeactivateLazers(lazer,cam));
	}

	IEnumerator DeactivateLazers(GameObject lazer, GameObject cam)
	{
		yield return new WaitForSeconds (2f);
		lazer.GetComponent<Animator> ().SetBool ("islazer", false);
		cam.SetActive (false);
		GetComponent<Rigidbody> ().isKinematic = false;
		lazer.SetActive (false);
	}

	void OnTriggerEnter(Collider other)
	{
        if (other.gameObject.CompareTag (spawn1))
		{
			GameObject.Find ("PortalSound").GetComponent<AudioSource> ().Play ();
            rb.isKinematic = true;
			print (GameplayScript.countteleport);
            // countteleport must index into spawnpos; the body stays kinematic for half a second
            // before enablecar releases it.
            transform.position = spawnpos[GameplayScript.countteleport].transform.position;
			transform.rotation = spawnpos[GameplayScript.countteleport].transform.rotation;
            Invoke("enablecar", .5f);
		}
		if (other.gameObject.CompareTag (changeball)) {
			rb.isKinematic = true;
			BallCameraAnim.SetActive (true);
			Invoke ("ChangeAnimationOfCamera", 1.5f);
		}
        if (other.gameObject.CompareTag(hurdles))
        {
            
			other.gameObject.transform.GetChild (0).GetComponent <Rigidbody> ().useGravity = true;
        }
		if (other.tag.Equals ("Coins")) {

			GameObject.Find("coinspick").GetComponent<AudioSource> ().Play ();
			// Each coin adds 500; disabling its BoxCollider keeps the same coin from counting
			// twice.
			coinscore = coinscore + 500;
			coinstext.text = coinscore.ToString ();
			print (coinscore);
			other.gameObject.transform.GetChild (1).GetComponent<MeshRenderer> ().enabled = false;
			other.gameObject.GetComponent<BoxCollider> ().enabled = false;
			other.gameObject.transform.GetChild (0).gameObject.SetActive (true);
			CoinsPopUpText.GetComponent<Animator> ().SetBool ("isCoin", true);
			StartCoroutine (CoinTextPopReturn ());
		}
		if (other.gameObject.CompareTag (button)) {
			GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
			// The button needs its camera as child 0, its laser as child 1 and an EmissionScript
			// on child 2.
			DisableLazers(other.transform.GetChild (1).gameObject,other.transform.GetChild(0).gameObject);
		
			other.gameObject.transform.GetChild (2).GetComponent <EmissionScript> ().enabled = true;
            
		}
		if (other.gameObject.CompareTag (jetpathanim)) {
			other.transform.GetChild (0).GetComponent <Animator> ().enabled = true;
		}
		if (other.gameObject.CompareTag (jetpathdangeranim)) {
			other.transform.GetChild (0).GetComponent <Animator> ().enabled = true;
		}

	}

	void enablecar()
    {
        rb.isKinematic = false;
    }
   void enablenextcar(){
		mr.material = materials[1];
		rb.isKinematic = false;
		levelscrate [GameplayScript.cratecount].GetComponent<Rigidbody> ().isKinematic = false;
    }

	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.CompareTag (crate)) {
			GameObject.Find ("BoxHitSound").GetComponent<AudioSource> ().Play ();
		}
	}
}
