/*
 * Runs the break screen between rounds. Start marks the round as over and blocks play, fills in
 * the round number, flags and names, and stores each side's hit effectivity in BridgeScript. It
 * also swaps the crowd loop for menu music. Resume zeroes the counters for the round, then either
 * ends the match with MatchSummary on FINAL or KNOCKOUT, or resets the intro states for the next
 * round and brings the crowd back.
 */
using UnityEngine;

public class RoundUpMenuListener : MonoBehaviour {
    public UILabel pTotHits;
    public UILabel pSuccessHits;
    public UILabel pEffectivity;
    public UILabel aiTotHits;
    public UILabel aiSuccessHits;
    public UILabel aiEffectivity;
    public UILabel ownTeamLabel;
    public UILabel otherTeamLabel;

    public UISprite team1Flag;
    public UISprite team2Flag;
    public UILabel currentRoundLabel;

    void Start() {
        BridgeScript.isRoundOver = true;
        BridgeScript.canPlay = false;
        currentRoundLabel.text = "" + BridgeScript.currentRound;

        team1Flag.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team1);
        team2Flag.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team2);

        ownTeamLabel.text = GameConstants.getPlayerName();
        otherTeamLabel.text = ControllerScript.getPlayerNameInt(ControllerScript.team2);

        otherTeamLabel.GetComponent<UILocalize>().key = otherTeamLabel.text;
        Localization.LoadAndSelect(Localization.language);

        pTotHits.text = "" + BridgeScript.plTotalHitsPerRound;
        pSuccessHits.text = "" + BridgeScript.plSuccessHitsPerRound;

        if (BridgeScript.plTotalHitsPerRound > 0) {
            // This is an integer percentage, and multiplying before dividing keeps it from
            // collapsing to 0, e.g. 7 of 9 gives 700 / 9 = 77. With no hits the stored value is
            // left as is, and resume resets it to 0.
            BridgeScript.plEffectivityPerRound = (BridgeScript.plSuccessHitsPerRound * 100 / BridgeScript.plTotalHitsPerRound);
        }

        pEffectivity.text = "" + BridgeScript.plEffectivityPerRound + "%";




        aiTotHits.text = "" + BridgeScript.aiTotalHitsPerRound;
        aiSuccessHits.text = "" + BridgeScript.aiSuccessHitsPerRound;

        if (BridgeScript.aiTotalHitsPerRound > 0) {
            BridgeScript.aiEffectivityPerRound = (BridgeScript.aiSuccessHitsPerRound * 100 / BridgeScript.aiTotalHitsPerRound);
        }

        aiEffectivity.text = "" + BridgeScript.aiEffectivityPerRound + "%";

        // The bell marks the end of the round, and the crowd loop stops while the menu music
        // plays.
        SoundEffectManager.instance.playBellSoundClip();
        SoundEffectManager.instance.stopCrowdSoundBG();
        BackgroundMusicController.instance.play();
    } 

    public void resumeButtonClicked() {
        BridgeScript.isRoundOver = false;
        BridgeScript.canPlay = true;

        // Counters are zeroed before the branch, so both the next round and the summary start from
        // a clean round state.
        BridgeScript.plTotalHitsPerRound = 0;
        BridgeScript.plSuccessHitsPerRound = 0;
        BridgeScript.plEffectivityPerRound = 0;

        BridgeScript.aiTotalHitsPerRound = 0;
        BridgeScript.aiSuccessHitsPerRound = 0;
        BridgeScript.aiEffectivityPerRound = 0;

        // FINAL or KNOCKOUT ends the match: isGameEnded is set and MatchSummary takes over instead
        // of a new round.
        if (BridgeScript.winStatus == BridgeScript.WinStatus.FINAL || BridgeScript.winStatus == BridgeScript.WinStatus.KNOCKOUT)
        {
            BridgeScript.isGameEnded = true;
            Instantiate(Resources.Load("SubMenus/MatchSummary"));
        } else
        {
            // Putting the camera, player and enemy back into INTRO replays the round opening.
            BridgeScript.cameraState = BridgeScript.GameCameraState.CAMERASTATE_INTRO;
            BridgeScript.playerCurrentState = BridgeScript.playerState.INTRO;
            BridgeScript.enemyCurrentState = BridgeScript.enemyState.INTRO;
            SoundEffectManager.instance.playCrowdSoundBG();
            BackgroundMusicController.instance.stop();
        }
        Destroy(transform.root.gameObject);
    }
}
