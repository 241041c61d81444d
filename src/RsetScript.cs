/*
 * On reset, freezes the vehicle and shows the reset dialog. On resetBIKEPOS, teleports it to the
 * static checkpoint pose and releases physics 0.1 s later through isk.
 */
using UnityEngine;

public class RsetScript : MonoBehaviour {

    static public Vector3 chkPointP;
    static public Quaternion chkPointR;
    public GameObject maincamera;
    public GameObject ResetDialog;

    public static bool video;
    public ResetDialogScript resdia;
    private bool renreliaBool = true;


    // Use this for initialization
    void Start()
    {
     
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.y < -1700)
        {
      
       }
    }

    public void resetBIKEPOS()
    {
        transform.position = chkPointP;
        transform.rotation = chkPointR;
        GetComponent<Rigidbody>().isKinematic = true;
        // isk has to follow every teleport; without it the body stays kinematic and no longer
        // reacts to physics.
        Invoke("isk", 0.1f);
    }
    public void isk()
    {
        GetComponent<Rigidbody>().isKinematic = false;
    }

    public void reset()
    {

        ResetDialog.SetActive(true);

        GetComponent<Rigidbody>().isKinematic = true;
    }
}
