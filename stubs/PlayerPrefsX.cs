// Replacement for the PlayerPrefsX helper library: booleans kept in PlayerPrefs as the int 0 or 1.
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetBool(string name, bool value) => PlayerPrefs.SetInt(name, value ? 1 : 0);
	public static bool GetBool(string name) => PlayerPrefs.GetInt(name) == 1;
}
