/*
 * Pulses a material's emission between yellow and magenta. A coroutine that restarts itself flips
 * the target each second, and Update eases the colour toward it at double intensity.
 */
using UnityEngine;
using System.Collections;

public class EmissionScriptRoad : MonoBehaviour {
	public Material BallMat;
	Color roadcolor;
	Color targetcolor;
	int counter;
	// Use this for initialization
	void Start () {
		targetcolor=Color.yellow;
		counter=0;
		StartCoroutine(changecolor());
	}

	IEnumerator changecolor(){
		yield return new WaitForSeconds(1);
			counter++;
		if(counter%2==0){
		targetcolor=Color.magenta;
		
		}
		else{
		targetcolor=Color.yellow;
		}
		StartCoroutine(changecolor());
	}

	void Update () {

		roadcolor=Color.Lerp(roadcolor,targetcolor,Time.deltaTime);
		BallMat.SetColor ("_EmissionColor",roadcolor*2);  
	}
}
