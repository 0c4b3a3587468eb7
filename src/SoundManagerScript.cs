/*
 * Applies the saved sound setting in Start, after every Awake, by setting the global listener
 * volume to 1 or 0.
 */
using UnityEngine;

public class SoundManagerScript : MonoBehaviour {

	public static SoundManagerScript instance;
	public AudioSource gamePlayMusic;

	void Awake () {
		instance = this;
	}

	void Start () {
		setSoundValue (DataManagerScript.instance.getSoundValue ());
	}

	public void playGamePlayMusic () { gamePlayMusic.Play (); }
	public void setSoundValue (bool value) { AudioListener.volume = value ? 1 : 0; }
}
