/*
 * Sets the attached UI Image color, passing 255 for every channel.
 */
using UnityEngine;

public class starcolor : MonoBehaviour
{
    public  void SetColor()
    {
        GetComponent<UnityEngine.UI.Image>().color = new Color(255, 255, 255, 255);
    }
}
