/*
 * Holds one static flag that starts false and is shared across scenes.
 */
using UnityEngine;

public class GameConstant : MonoBehaviour {

	public static bool soomlaInit = false;
}
