/*
 * A singleton for gameplay sounds, reached through instance. Awake keeps the first instance and
 * destroys the game object of any later one. Start stops the menu music and begins the crowd loop.
 * Each play method first checks ControllerScript.isSoundOn, while stopCrowdSoundBG has no check,
 * so it always silences the loop.
 */
using UnityEngine;

public class SoundEffectManager : MonoBehaviour {
    public AudioSource crowdSoundBG;
    public AudioSource crowdCheeringVictory;
    public AudioClip bellSoundClip;
    public AudioClip[] deathSoundClip;

    /// <summary>
    /// Stays null until the first Awake runs, so instance returns null before then.
    /// </summary>
    static SoundEffectManager mInstance = null;

    public static SoundEffectManager instance {
        get {
            return mInstance;
        }
    }

    public void Awake() {
        if (mInstance == null) {
            mInstance = this;
        } else {
            Debug.Log("DESTROY");
            Destroy(gameObject);
        }
    }

    void Start() {

        BackgroundMusicController.instance.stop();
        this.playCrowdSoundBG();
    }

    void Update() {
    }

    public void playCrowdSoundBG() {
        if (ControllerScript.isSoundOn()) {
            crowdSoundBG.Play();
        }
    }
    public void stopCrowdSoundBG() {
        crowdSoundBG.Stop();
    }

    public void playBellSoundClip() {
        if (ControllerScript.isSoundOn()) {
            // One-shots go through this object's AudioSource, so they overlap without cutting the
            // crowd loops, which have their own sources.
            GetComponent<AudioSource>().PlayOneShot(bellSoundClip);
        }
    }

    public void playCrowdCheeringVictory() {
        if (ControllerScript.isSoundOn()) {
            crowdCheeringVictory.Play();
        }
    }

    public void playPlayerDeathSound() {
        if (ControllerScript.isSoundOn()) {
            // Crowd cheering plays together with a randomly chosen death clip.
            playCrowdCheeringSound();
            // The integer Random.Range excludes its upper bound, so with 3 clips i is 0, 1 or 2.
            int i = Random.Range(0, deathSoundClip.Length);
            GetComponent<AudioSource>().PlayOneShot(deathSoundClip[i]);
        }
    }

    private void playCrowdCheeringSound() {
        if (ControllerScript.isSoundOn()) {
            crowdCheeringVictory.Play();
        }
    }
}
