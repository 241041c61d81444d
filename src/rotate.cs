/*
 * Spins the object about its z axis at speed degrees per second.
 */
using UnityEngine;

public class rotate : MonoBehaviour
{
    public float speed;
	private Transform trs;
  void  Start ()
    {
        trs = GetComponent<Transform>();
	}	
	void Update ()
    {
        trs.eulerAngles += new Vector3(0, 0, speed) * Time.deltaTime;
	}
}
