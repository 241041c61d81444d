/*
 * Static settings shared across scenes; enviormentNo starts at 1.
 */
using UnityEngine;

public static class GameConstants{

	public static int enviormentNo = 1;
	public static bool animalPicked;
	public static bool soomlaInit;
}
