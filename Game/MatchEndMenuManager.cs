/*
 * Shows the end-of-match scoreboard from static BridgeScript results: points per round for both
 * sides, totals, names, flags and the localized result. It also sets the final player and enemy
 * animation states from the winner. Restart reloads gameplay. Quit opens the end menu for the
 * current mode, clears BridgeScript and destroys this menu.
 */
using UnityEngine;

public class MatchEndMenuManager : MonoBehaviour {

    public UILabel[] playerPointsLabel;
    public UILabel[] AIPointsLabel;
    public UILabel totalPlayerPointsLabel;
    public UILabel totalAIPointsLabel;
    public UILabel ownTeamLabel;
    public UILabel otherTeamLabel;
    public UISprite ownTeamSprite;
    public UISprite otherTeamSprite;
    public UILabel results;
    void Start() {
        // The loop count comes from plRoundPoints, so aiRoundPoints and both label arrays must
        // hold at least that many entries. "f1" gives one decimal, e.g. 12.345 shows as "12.3".
        for (int i = 0; i < BridgeScript.plRoundPoints.Count; i++) {
            playerPointsLabel[i].text = "" + BridgeScript.plRoundPoints[i].ToString("f1");
            AIPointsLabel[i].text = "" +  BridgeScript.aiRoundPoints[i].ToString("f1");
        }
        totalPlayerPointsLabel.text = BridgeScript.totalPlayerPoints.ToString("f1");
        totalAIPointsLabel.text = BridgeScript.totalAIPoints.ToString("f1");


        ownTeamLabel.text = GameConstants.getPlayerName();
        otherTeamLabel.text = ControllerScript.getPlayerNameInt(ControllerScript.team2);

        // The displayed name doubles as the localization key. Reloading the current language lets
        // UILocalize swap in the translated text.
        otherTeamLabel.GetComponent<UILocalize>().key = otherTeamLabel.text;
        Localization.LoadAndSelect(Localization.language);


        ownTeamSprite.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team1);
        otherTeamSprite.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team2);

        // The lowercased result is prefixed with "result: " to form a localization key, then
        // translated the same way as the name above.
        results.text = "result: " + BridgeScript.matchResults.ToLower();
        results.GetComponent<UILocalize>().key = results.text;
        Localization.LoadAndSelect(Localization.language);


        // Any winner value other than PLAYER or EMEMY leaves both animation states as they were.
        if (BridgeScript.winner == BridgeScript.Winner.PLAYER) {
            BridgeScript.enemyCurrentState = BridgeScript.enemyState.ENEMY_DEATH;
            BridgeScript.playerCurrentState = BridgeScript.playerState.VICTORY;
        }
        else if (BridgeScript.winner == BridgeScript.Winner.EMEMY) {
            BridgeScript.enemyCurrentState = BridgeScript.enemyState.EMEMEY_VICTORY;
            BridgeScript.playerCurrentState = BridgeScript.playerState.PLAYER_DEATH;
        }
        else {
        }


    }

    public void restartButtonClicked() {
        // Restores normal time in case play was paused when this menu opened.
        Time.timeScale = 1;
        ControllerScript.LoadGamePlayScene();
    }
    public void tellFriendButtonClicked() {
    }

    public void QuitMatchButtonClicked() {
        Time.timeScale = 1;
        // Modes other than these three get no follow-up menu. clearAllValues runs after
        // Instantiate, so the new menu's Awake, which runs during Instantiate, still sees this
        // match's values.
        if (BridgeScript.mode == BridgeScript.GameMode.QUICK_GAME)
            Instantiate(Resources.Load("SubMenus/QuickMatchEndMenuManager"));
        else if (BridgeScript.mode == BridgeScript.GameMode.SuddenDeath)
            Instantiate(Resources.Load("SubMenus/KOMatchEndMenuManager"));
        else if (BridgeScript.mode == BridgeScript.GameMode.WorldCup)
            Instantiate(Resources.Load("SubMenus/WCMatchEndMenuManager"));

        BridgeScript.clearAllValues();
        Destroy(transform.root.gameObject);
    }
}
