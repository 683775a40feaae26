/*
 * Shows career stats and animates a slider from 0 up to the win rate. Start works out the
 * percentage once from the stored totals. Update then raises the slider by 0.005 each frame,
 * refreshing both percentage labels and playing a tick sound when sound is on. Once the target is
 * reached, the AudioSource is removed.
 */
using UnityEngine;

public class PlayerAchievementsMenu : MonoBehaviour {

    public UILabel totalMatchesWonLabel;
    public UILabel totalMatchesPlayedLabel;
    public UILabel winRateLabel;
    public UILabel percentageSliderLabel;
    public UISlider progressSlider;
    public AudioClip progressIncreaseSound;

    private float winPercentage;
    private bool isSoundEnabled;

    void Start() {
        isSoundEnabled = ControllerScript.isSoundOn();
        progressSlider.value = 0;
        float matchesWon = GameConstants.totalNumberOfMatchesWon();
        float matchesPlayed = GameConstants.totalNumberOfMatchesPlayed();
        // With no matches played the rate is 0% and the division is skipped.
        if (matchesPlayed <= 0) {
            winPercentage = 0;
            totalMatchesWonLabel.text = "0";
            totalMatchesPlayedLabel.text = "0";
            winRateLabel.text = winPercentage + "%";
        } else {
            // This is float division, e.g. 3 won of 8 played gives 37.5.
            winPercentage = (matchesWon / matchesPlayed) * 100f;
            totalMatchesWonLabel.text = "" + matchesWon;
            totalMatchesPlayedLabel.text = "" + matchesPlayed;
        }
    }

    void Update() {
        // The target is a fraction from 0 to 1, so 37.5% stops the slider after about 75 frames at
        // 0.375. The labels truncate, e.g. 0.3749 shows "37%".
        if (progressSlider.value < (winPercentage / 100)) {
            if (isSoundEnabled) {
                GetComponent<AudioSource>().PlayOneShot(progressIncreaseSound);
            }
            progressSlider.value += 0.005f;
            percentageSliderLabel.text = "" + (int)(progressSlider.value * 100) + "%";
            winRateLabel.text = "" + (int)(progressSlider.value * 100) + "%";
        } else {
            // Removing the AudioSource at the target ends the tick sounds. After that, each frame
            // only runs the null check.
            if (GetComponent<AudioSource>() != null) {
                Destroy(gameObject.GetComponent<AudioSource>());
            }
        }

    }

    public void backButtonClicked() {
        Instantiate(Resources.Load("Menus/MainMenu"));
        Destroy(transform.root.gameObject);
    }

    public void progressBarHelpButton() {
        AlertDialogManager.descriptionText = "Progress tracker lets you find out your over all progress. * 1 Star rewarded when your win percentage is 30%. ** 2 Stars are rewarded for 50%.  *** 3 Stars for 100%";
        AlertDialogManager.enableCloseButton = true;
        Instantiate(Resources.Load("SubMenus/AlertDialog"));
    }
}
