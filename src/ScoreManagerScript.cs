/*
 * Scores taps with a combo: a tap within comboTime of the last one raises the multiplier by one, a
 * slower tap resets it to 1, and each tap adds the multiplier as points.
 */
using UnityEngine;

public class ScoreManagerScript : MonoBehaviour {

	public static ScoreManagerScript instance;
	public float comboTime = .5f;
	private int multiplier = 1;
	private float lastTapTime = float.NegativeInfinity;

	void Awake () {
		instance = this;
	}

	public void scoreTap () {
		// Three taps a frame apart score 1, 2 and 3, which gives 6; the negative-infinity start
		// makes the first tap score 1.
		if (Time.time - lastTapTime <= comboTime) {
			multiplier++;
		} else {
			disableScoreMultiplier ();
		}
		lastTapTime = Time.time;
		GameManagerScript.instance.addScore (multiplier);
	}

	public void disableScoreMultiplier () { multiplier = 1; }
}
