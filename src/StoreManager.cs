/*
 * Static PlayerPrefs key names, plus a coin balance stored under KEY_COINS. AddCoins and
 * DeductCoins read the balance through SHOWCOINS and write back the new sum. An unset key reads as
 * 0 through GetInt.
 */
using UnityEngine;

public static class StoreManager
{
	public static string KEY_COINS = "GAMEKEY4COINS";
	public static string LevelsUnlock = "UnlockedL";
	public static string Levelsunlocknew = "Levelsunlocknew";
	public static string Totalweaponsunlocked = "Totalweaponsunlocked";
	public static string freeResumesPurchased = "freeResumesPurchased";
	public static string selectedWeaponIndex = "selectedWeaponIndex";
	public static string[] VideoKeys = { "Gunvideos0", "Gunvideos1", "Gunvideos2", "Gunvideos3", "Gunvideos4", "Gunvideos5", "Gunvideos6", "Gunvideos7", "Gunvideos8", "Gunvideos9" };
	public static int[] VideoCounts = { 1, 2, 2, 3, 3, 4, 4, 5, 5, 6 };
	public static int oldWeaponIndex;

	public static int SHOWCOINS()
	{
		return PlayerPrefs.GetInt(KEY_COINS);
	}

	public static void AddCoins(int Amount)
	{
		// For example, with a balance of 100, AddCoins(-30) and DeductCoins(30) both store 70; the
		// balance may go below zero.
		PlayerPrefs.SetInt(KEY_COINS, SHOWCOINS() + Amount);
	}

	public static void DeductCoins(int Amount)
	{
		PlayerPrefs.SetInt(KEY_COINS, SHOWCOINS() - Amount);
	}
}
