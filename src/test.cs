/*
 * Animator state behaviour whose count() raises a counter; on state exit it looks up the object
 * named "cube".
 */
using UnityEngine;

public class test : StateMachineBehaviour {

	public GameObject particles;
	int counter;

	public void count()
	{
		counter++;
	}
	override public void OnStateExit (Animator animator,AnimatorStateInfo stateInfo,int layerIndex)
	{

		particles = GameObject.Find ("cube");
	}

}
