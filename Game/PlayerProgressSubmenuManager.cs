/*
 * Picks a star sprite from the stored win rate: under 30 gives 0 stars, 30 to under 50 gives 1, 50
 * to under 90 gives 2, and 90 to 100 gives 3. The label shows the percentage truncated to an
 * integer, and no matches played gives "0%" with no stars.
 */
using UnityEngine;

public class PlayerProgressSubmenuManager : MonoBehaviour {
    public UILabel winPercentageLabel;
    public UISprite starsSprite;

    void Awake() {
        float matchesWon = GameConstants.totalNumberOfMatchesWon();
        float matchesPlayed = GameConstants.totalNumberOfMatchesPlayed();
        float winPercentage = 0f;
        if (matchesPlayed > 0) {
            // For example, 9 of 10 is 90 and shows "3_star", while 89.9 shows "89%" with "2_star".
            winPercentage = (matchesWon / matchesPlayed) * 100f;
            winPercentageLabel.text = "" + (int)(winPercentage) + "%";
            if (winPercentage < 30) {
                starsSprite.spriteName = "0_star";
            } else if (winPercentage < 50) {
                starsSprite.spriteName = "1_star";
            } else if (winPercentage < 90) {
                starsSprite.spriteName = "2_star";
            } else if (winPercentage <= 100) {
                starsSprite.spriteName = "3_star";
            }
        } else {
            winPercentageLabel.text = "0%";
            starsSprite.spriteName = "0_star";
        }
    }

    public void PlayerchievementsButtonClicked() {
    }
}
