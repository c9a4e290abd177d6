/*
 * Coin pickup: on player contact, adds Value coins and destroys itself.
 */
using UnityEngine;

public class MakeMoney : MonoBehaviour {
	public int Value;
	void OnTriggerEnter(Collider collider){
		if (collider.gameObject.tag == "Player") {
			StoreManager.AddCoins (Value);
			Destroy(gameObject);
		}
	}
}
