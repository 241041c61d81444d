/*
 * Coin pickup: on player contact it adds 500 to this coin's own counter, updates coinstext and
 * deactivates the coin.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinScript : MonoBehaviour {
	public Text coinstext;
	private int coinscore;

	void OnTriggerEnter(Collider other)
	{
		if (other.tag.Equals("Player")) {
			coinscore+=500;
			coinstext.text=coinscore.ToString();
			print(coinscore);
			this.gameObject.SetActive(false);
		}
	}
}
