/*
 * Handles the two answers of a reset dialog. Declining unfreezes the player and hands off to
 * GameplayScript's fail flow. Accepting shows an ad and returns the vehicle to its saved
 * checkpoint through RsetScript.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ResetDialogScript : MonoBehaviour
{
    public GameObject resetdialog;

    public static bool watchvideo;
    public static Vector3 chkPointP;
    public static Quaternion chkPointR;

    public GameObject player;
    public RsetScript resetScript;
    void Start()
    {

    }

    void Update()
    {

    }
    public void NoBtnClicked()
    {
        player.GetComponent<Rigidbody>().isKinematic = false;
        RsetScript.video = true;
      watchvideo = false;
        resetdialog.SetActive(false);

        print("pat");
        FindObjectOfType<GameplayScript>().HideGameButtons();
        FindObjectOfType<GameplayScript>().GameFailForAdsCalling();
    }
    public void watchvideobtn()
    {
        watchvideo = true;

        print("asdafsd");
        // The checkpoint reset and dialog close run right after the Show call; this method does
        // not wait on any ad result.
        Advertisement.Show();
        resetScript.resetBIKEPOS();
        resetdialog.SetActive(false);
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
    }
}
