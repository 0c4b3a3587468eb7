/*
 * Keeps the game's settings and high score in PlayerPrefs, storing each on/off setting as the int
 * 1 or 0. The instruction flag reads as false until it is set, while sound and singing read as
 * true. Awake publishes the component as the static instance that the other managers call.
 */
using UnityEngine;

public class DataManagerScript : MonoBehaviour {

	public static DataManagerScript instance;

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// Only a stored 1 counts as true; unset gives its fallback the same test, so 0 means off and 1
	/// means on.
	/// </summary>
	bool getValue (string key, int unset) { return PlayerPrefs.GetInt (key, unset) == 1; }
	void setValue (string key, bool value) { PlayerPrefs.SetInt (key, value ? 1 : 0); }

	public bool isInitialInstructionShown () { return getValue ("instruction", 0); }
	public void setInitialInstructionShown () { setValue ("instruction", true); }
	public void resetAllInstructionData () { setValue ("instruction", false); }

	public bool getSoundValue () { return getValue ("sound", 1); }
	public void setSoundValue (bool value) { setValue ("sound", value); }
	public bool getSingingValue () { return getValue ("singing", 1); }
	public void setSingingValue (bool value) { setValue ("singing", value); }

	public int getHighScore () { return PlayerPrefs.GetInt ("highScore", 0); }
	public void setHighScore (int score) { PlayerPrefs.SetInt ("highScore", score); }
}
