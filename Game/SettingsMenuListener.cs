/*
 * One script serves the settings panel and several buttons, and it acts according to the name of
 * the object it sits on. The panel cycles languages through GameConstants.lang using the index
 * inc, which is loaded in Start and saved only on close. Its sound toggle keeps the button sprite
 * in step with ControllerScript. The individual buttons open links, toggle music or sharing, show
 * the leaderboard or remove themselves.
 */
using UnityEngine;

public class SettingsMenuListener : MonoBehaviour {
    public UILabel languageLabel;
    public GameObject settingBody;
    public GameObject soundButton;
    private GameObject musicTitle;
    /// <summary>
    /// inc indexes GameConstants.lang. Localization.language changes at once, but the choice is
    /// saved only by closeButtonClicked.
    /// </summary>
    int inc = 0;

    public void langUp() {
        // Wraps around, e.g. with 3 languages, going up from index 2 returns to 0.
        if (inc < GameConstants.lang.Length - 1) {
            inc++;
            Localization.language = GameConstants.lang[inc];
        } else {
            inc = 0;
            Localization.language = GameConstants.lang[inc];
        }
    }


    public void langDown() {
        // Going down from 0 wraps to the last index, Length - 1.
        if (inc > 0) {
            inc--;
            Localization.language = GameConstants.lang[inc];
        } else {
            inc = GameConstants.lang.Length - 1;
            Localization.language = GameConstants.lang[inc];
        }
    }


    void Awake() {
        // Pops the panel in from zero scale, and ignoretimescale keeps it animating while the game
        // is paused.
        iTween.ScaleFrom(gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "ignoretimescale", true, "EaseType", "easeOutBounce"));
    }

    void Start() {
        // The saved index is used directly with lang, so it must be within the array's range.
        inc = GameConstants.loadMyLanguage();

        if (ControllerScript.isSoundOn()) {
            soundButton.GetComponent<UISprite>().spriteName = "Btn_ON";
            // Both spriteName and normalSprite are set so that UIButton's state changes keep the
            // right image.
            soundButton.GetComponent<UIButton>().normalSprite = "Btn_ON";
        } else {
            soundButton.GetComponent<UISprite>().spriteName = "Btn_OFF";
            soundButton.GetComponent<UIButton>().normalSprite = "Btn_OFF";
        }

        musicTitle = GameObject.FindGameObjectWithTag("music");


        // A RemoveAds button destroys itself when ads are no longer to be shown.
        if (gameObject.name.Equals("RemoveAds") && !GameConstants.shoudDisplayAds())
        {
            Destroy(gameObject);
        }
    }

    // Toggles the sound and music on/off
    public void gameSoundOnOff() {
        // The current sprite name is the only record of on/off here, so the sprite and the
        // ControllerScript setting are flipped together.
        if (soundButton.GetComponent<UISprite>().spriteName == "Btn_ON") {
            soundButton.GetComponent<UISprite>().spriteName = "Btn_OFF";
            soundButton.GetComponent<UIButton>().normalSprite = "Btn_OFF";
            ControllerScript.toggleSoundOnOff(false);
        } else {
            soundButton.GetComponent<UISprite>().spriteName = "Btn_ON";
            soundButton.GetComponent<UIButton>().normalSprite = "Btn_ON";
            ControllerScript.toggleSoundOnOff(true);
        }
    }

    void Update() {
    }

    public void closeButtonClicked() {
        GameConstants.saveMyLanguage(inc);
        Destroy(transform.root.gameObject);
    }

    void OnClick() {
        // NGUI calls OnClick, and the branch is chosen by object name; names with empty branches
        // do nothing.
        if (gameObject.name.Equals("FacebookButton")) {
            Application.OpenURL(GameConstants.shareFacebook);
        } else if (gameObject.name.Equals("RateUsButton")) {
            Application.OpenURL(GameConstants.ratepopubUrl);
        } else if (gameObject.name.Equals("MusicButton")) {
            // Only spriteName flips here, not UIButton.normalSprite as in gameSoundOnOff.
            if (gameObject.GetComponent<UISprite>().spriteName == "Btn_ON") {
                gameObject.GetComponent<UISprite>().spriteName = "Btn_OFF";
                ControllerScript.toggleSoundOnOff(false);
            } else {
                gameObject.GetComponent<UISprite>().spriteName = "Btn_ON";
                ControllerScript.toggleSoundOnOff(true);
            }
        } else if (gameObject.name.Equals("FacebookShareButton")) {
            if (gameObject.GetComponent<UISprite>().spriteName == "Btn_ON") {
                gameObject.GetComponent<UISprite>().spriteName = "Btn_OFF";
                ControllerScript.toggleFacebookSharingOnOff(0);
            } else {
                gameObject.GetComponent<UISprite>().spriteName = "Btn_ON";
                ControllerScript.toggleFacebookSharingOnOff(1);
            }
        } else if (gameObject.name.Equals("RemoveAds")) {
        } else if (gameObject.name.Equals("RestorePurchases")) {
        } else if(gameObject.name.Equals("LeaderboardButton")) {
            // Works like the main-menu leaderboard, except the services manager is looked up on
            // the "UI" object.
            if (GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED) {
            // Connect to Google service
            GameObject.FindGameObjectWithTag("UI").GetComponent<GooglePlayServicesManager>().intializeGooglePlayServices("leaderboard");                                
        } else {
            GooglePlayManager.instance.showLeaderBoard("leaderboard_score");
        }
        } else if (gameObject.name.Equals("MoreGamesButton")) {

        }
    }

    public void showTutorialButton() {
        // Subscribes to the static confirm event before opening the dialog. The handler removes
        // itself when it fires, so one subscription serves one confirmation.
        AlertDialogManager.AlertDialogConfirmButtonClicked += new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
        AlertDialogManager.descriptionText = "need more training? tap ok to continue !!!";
        AlertDialogManager.enableCloseButton = true;
        AlertDialogManager.shouldShowCoinWidget = false;
        Instantiate(Resources.Load("SubMenus/AlertDialog"));
    }

    public void moreGamesButtonClicked() {
        GameObject uiObject = GameObject.FindGameObjectWithTag("UI");
        if (uiObject != null) {
            AdConstants.currentState = AdConstants.States.OnMoreGames;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
        }
    }

    void AlertDialogConfirmButtonClicked() {
        ControllerScript.displayTutorial();
        // Removing with a fresh delegate works because delegates compare equal by target and
        // method.
        AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
    }
}
