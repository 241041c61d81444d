/*
 * Shakes a transform while shakeDuration stays above zero: its local position jitters inside a
 * sphere of radius shakeAmount around the position captured in OnEnable, then snaps back.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {

	public Transform camTransform;
	public float shakeDuration  ;
	public float shakeAmount = 0.7f;
	public float decreaseFactor = 1.0f;
	Vector3 originalPos;


	void Awake()
	{
		if (camTransform == null)
		{
			camTransform = GetComponent(typeof(Transform)) as Transform;
		}

	}

	void OnEnable()
	{
		originalPos = camTransform.localPosition;
	}

	void  Update (){
		if (shakeDuration > 0)
		{
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

			// With decreaseFactor at 1, a shakeDuration of 0.5 lasts about half a second.
			shakeDuration -= Time.deltaTime * decreaseFactor;
		}else
		{
			shakeDuration = 0f;
			camTransform.localPosition = originalPos;
		}
	}
}
