// A small replacement for PlayerPrefsX, the outside helper that stores bools and bool arrays
// through PlayerPrefs: a bool as the int 1 or 0, an array as a string of '1' and '0'.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool GetBool (string key, bool defaultValue) => PlayerPrefs.HasKey (key) ? PlayerPrefs.GetInt (key, 0) == 1 : defaultValue;
	public static void SetBool (string key, bool value) => PlayerPrefs.SetInt (key, value ? 1 : 0);

	// The stored array, or size flags set to defaultValue when none is stored.
	public static bool[] GetBoolArray (string key, bool defaultValue, int size) =>
		PlayerPrefs.HasKey (key) ? PlayerPrefs.GetString (key, "").Select (c => c == '1').ToArray () : Enumerable.Repeat (defaultValue, size).ToArray ();

	public static void SetBoolArray (string key, bool[] boolArray) => PlayerPrefs.SetString (key, string.Concat (boolArray.Select (b => b ? '1' : '0')));
}
