/*
 * Gives the player, one second after start, each weapon whose index holds '1' in a saved unlock
 * string.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponShuffle : MonoBehaviour
{
	public GameObject player;
	public WeaponBase[] allWeapons;
	// Use this for initialization
	void Start()
	{
		if (Checkplayerhealth.obj!= null)
		{
			player = Checkplayerhealth.obj.gameObject;
		}
		Invoke("createWeapons", 1);
	}

	public void createWeapons()
	{
		char[] strTotalUnlock = PlayerPrefs.GetString(StoreManager.Totalweaponsunlocked).ToCharArray();
		for (int i = 0; i < strTotalUnlock.Length; i++)
		{

			// Character i maps to allWeapons[i], so the saved string must not be longer than the
			// array.
			if (strTotalUnlock[i] == '1')
			{
				PlayerBehaviour.Instance.AddWeapon(allWeapons[i]);
			}
		}
	}
}
