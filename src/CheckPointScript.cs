/*
 * Shows the checkpoints under the "checkpoints" object one at a time. Start shows child 0. When a
 * "sitcar" collider enters, 15 seconds go onto the time trial clock, child checkpointcount+1 is
 * shown unless one child remains, and the reached checkpoint's parent is hidden and detached.
 */
using UnityEngine;

public class CheckPointScript : MonoBehaviour
{

    public static int checkpointcount;
    GameObject checkpointParent;
    // Use this for initialization
    void Start()
    {
        checkpointcount = 0;
        checkpointParent = GameObject.Find("checkpoints");
        print(checkpointParent);
        checkpointParent.transform.GetChild(checkpointcount).gameObject.SetActive(true);
    }

    public void enableNextCheckPoint()
    {

        if (checkpointParent.transform.childCount != 1)
        {
            checkpointParent.transform.GetChild(checkpointcount).gameObject.SetActive(true);

        }
        // Undoes the increment in OnTriggerEnter, so checkpointcount ends at its earlier value.
        checkpointcount--;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("sitcar"))
        {
            TimeTrialScript.currenttime += 15f;
            checkpointcount++;

            enableNextCheckPoint();
            this.gameObject.transform.parent.gameObject.SetActive(false);
            this.gameObject.transform.parent.transform.parent = null;

            FindObjectOfType<TimeLord>().ClearTargetMovements();
        }
    }
}
