/*
 * Saves a level's star rating to PlayerPrefs under "level<n>stars". A higher score earns more
 * stars, and a lower rating never overwrites a better saved one.
 */
using UnityEngine;

public class StarClass : MonoBehaviour {

 	public static void SetStars(int levelno,float score,float fScore,float sScore,float tScore)
	{
		print ("level : "+levelno+" Time : "+score+" f : "+fScore+" s : "+sScore+" t : "+tScore);


	int previousStars = PlayerPrefs.GetInt ("level"+levelno+"stars");
		
		if (score >= fScore) {
			PlayerPrefs.SetInt ("level"+levelno+"stars",3);
			print("3 Stars");

		}
		else
			if (score >= sScore && score < fScore && previousStars <= 2) {
			PlayerPrefs.SetInt ("level"+levelno+"stars",2);
			print("2 Stars");

		}
		else
			if (score >= tScore && score < sScore && previousStars <= 1) {
			PlayerPrefs.SetInt ("level"+levelno+"stars",1);

			print("1 Stars");
		}
		

	}
}
