/*
 * Runs a round: while it is singing and time is not paused, each tap is scored and the round ends
 * once songLength seconds of game time pass. startGame and applyGameOverAction switch singing on
 * and off, and the animation follows the singing setting.
 */
using UnityEngine;

public class MoonScript : MonoBehaviour {

	public static MoonScript instance;
	public GameObject singingAnimation;
	public float songLength = 30f;
	private bool singing;
	private float startTime;

	void Awake () {
		instance = this;
	}

	void Update () {
		if (singing && Time.timeScale > 0) {
			if (Input.GetMouseButtonDown (0)) {
				ScoreManagerScript.instance.scoreTap ();
			}
			// Time.time follows the time scale, so time spent paused does not shorten the song.
			if (Time.time - startTime >= songLength) {
				UIMAnagerScript.instance.gameOver ();
			}
		}
	}

	public void startGame () {
		startTime = Time.time;
		singing = true;
		checkForAnimationChangeOnResume ();
	}

	public void applyGameOverAction () {
		singing = false;
		singingAnimation.SetActive (false);
	}

	public void checkForAnimationChangeOnResume () {
		singingAnimation.SetActive (DataManagerScript.instance.getSingingValue ());
	}
}
