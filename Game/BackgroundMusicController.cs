/*
 * Plays or stops the music AudioSource; play does nothing while sound is off.
 */
using UnityEngine;

public class BackgroundMusicController : MonoBehaviour {
	public static BackgroundMusicController instance;

	void Awake () {
		instance = this;
	}

	public void play(){
		if (ControllerScript.isSoundOn()) {
			GetComponent<AudioSource>().Play();
		}
	}

	public void stop(){
		GetComponent<AudioSource>().Stop();
	}
}
