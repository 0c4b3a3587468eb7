/*
 * Starts a round by swapping the main menu for the gameplay screen and shows the instructions only
 * while the persisted flag is unset. It then zeroes the score and tap count before the moon starts
 * singing. addScore adds a tap's points and counts the tap.
 */
using UnityEngine;

public class GameManagerScript : MonoBehaviour {

	public static GameManagerScript instance;
	public GameObject instructions;
	private int currentScore;
	private int taps;

	void Awake () {
		instance = this;
	}

	public void initializeGame () {
		UIMAnagerScript.instance.MainMenu.SetActive (false);
		UIMAnagerScript.instance.GamePlay.SetActive (true);
		if (!DataManagerScript.instance.isInitialInstructionShown ()) {
			instructions.SetActive (true);
			DataManagerScript.instance.setInitialInstructionShown ();
		}
		resetAllValues ();
		MoonScript.instance.startGame ();
	}

	public void hideInstructions () { instructions.SetActive (false); }

	public void addScore (int points) {
		currentScore += points;
		taps++;
	}
	public int getCurrentScore () { return currentScore; }
	/// <summary>
	/// Integer average, e.g. 7 points over 4 taps gives 1; no taps gives 0 instead of dividing by
	/// zero.
	/// </summary>
	public int getAverageScore () { return taps == 0 ? 0 : currentScore / taps; }
	public void resetAllValues () { currentScore = taps = 0; }
}
