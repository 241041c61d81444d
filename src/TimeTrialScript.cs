/*
 * Counts a time trial down from leveltime, shows the time on the attached TextMesh as minutes and
 * seconds, and reports game over at zero. currenttime is static, so other scripts such as the
 * checkpoint trigger can add time to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeTrialScript : MonoBehaviour
{

    public float leveltime;
    public static float currenttime;
    TextMesh mytext;
    bool iscurrenttime;
    // Use this for initialization
    void Start()
    {
        iscurrenttime = true;
        mytext = this.gameObject.GetComponent<TextMesh>();
        currenttime = leveltime;
    }

    // Update is called once per frame
    void Update()
    {
        if (currenttime >= 0 && iscurrenttime)
        {
            currenttime -= Time.deltaTime;
            mytext.text = ToMinuteSeconds(currenttime);
        }
        if (currenttime <= 0 && iscurrenttime)
        {
            showgameover();
        }
    }
    string ToMinuteSeconds(float time)
    {
        // Truncates to whole seconds: 65.8 gives 1 minute and 5 seconds, shown as "1 : 05".
        int minutes = ((int)time / 60);
        int seconds = ((int)time % 60);
        if (seconds < 10)
        {
            return minutes + " : " + "0" + seconds;
        }
        else
        {
            return minutes + " : " + seconds;

        }
    }

    public void showgameover()
    {
        iscurrenttime = false;
        FindObjectOfType<GameplayScript>().ShowGameOver();
    }
}
