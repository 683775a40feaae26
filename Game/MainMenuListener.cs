/*
 * Runs the main menu screen. Start marks the menu state as main menu and loads the saved team into
 * ControllerScript.team1. It then fills the coin, name and flag widgets, tells the AdManager on
 * the object tagged "UI" which ad state applies, and starts background music. Each public method
 * is a button handler that loads a prefab from Resources. Handlers that move to a full screen also
 * destroy this menu's root, while overlays such as store, settings and rate-us are created on top
 * of it. Choices are passed on through static fields on MenuManager, BridgeScript,
 * ControllerScript and AdConstants, which later screens read.
 */
using UnityEngine;

public class MainMenuListener : MonoBehaviour {
    public UILabel coinsLabel;
    public UILabel playerName;
    public UISprite flag;

    void Start() {
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
        MenuManager.subState = MenuManager.SubMenuState.MAIN_MENU;

        // loadMySelectedTeam has to run before mySelectedTeam is read, both for team1 here and for
        // the flag sprite below.
        GameConstants.loadMySelectedTeam();
        ControllerScript.team1 = GameConstants.mySelectedTeam;

        coinsLabel.text = "" + GameConstants.getCoins();
        playerName.text = GameConstants.getPlayerName().ToString();
        flag.spriteName = ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam);


        GameObject uiObject = GameObject.FindGameObjectWithTag("UI");
        // The ad step is skipped when no object carries the "UI" tag. AdConstants.isfirstTime is
        // static, so the first main-menu visit of the session reports OnBecomeActive and every
        // later return reports OnMainMenu.
        if (uiObject != null) {
            if (AdConstants.isfirstTime) {
                AdConstants.isfirstTime = false;
                AdConstants.currentState = AdConstants.States.OnBecomeActive;
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
            } else {
                Debug.Log("OnMainMenu from main menu");
                AdConstants.currentState = AdConstants.States.OnMainMenu;
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
            }
        }
        BackgroundMusicController.instance.play();
    }

    void Update() {
        // Escape is what the Android back key sends, so back on the main menu quits the app.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            Application.Quit();
        }
    }

    public void exitButton() {
        Application.Quit();
    }
    public void ClearAllPlayerPreference() {
        PlayerPrefs.DeleteAll();
    }

    public void AdsCoins() {
        // Adds a flat 500 to the stored total on each call, e.g. 1200 becomes 1700.
        GameConstants.updateCoins(GameConstants.getCoins() + 500);
    }


    public void storeButtonClicked() {
        // The tag check stops a second store overlay being stacked while one is open. The state is
        // set before instantiation so the store sees SELF_BUY when it starts.
        if (GameObject.FindGameObjectWithTag("StoreMenu") == null) {
            StoreMenuListener.state = StoreMenuListener.StoreMenuState.SELF_BUY;
            Instantiate(Resources.Load("Menus/StoreMenu"));
        }
    }

    public void tournamentButtonClicked() {
        BridgeScript.mode = BridgeScript.GameMode.CAREER;
        Instantiate(Resources.Load("Menus/CareerMenu"));
        // The new menu is created first, then this menu's whole root hierarchy is destroyed, so
        // only one full-screen menu remains.
        Destroy(transform.root.gameObject);
    }

    public void EditPlayerButtonClicked() {
        // An empty stored name means no profile exists yet, so the player goes to profile creation
        // before customization.
        if (GameConstants.getPlayerName() == string.Empty) {
            Instantiate(Resources.Load("Menus/PlayerProfileMenu"));
        } else {
            Instantiate(Resources.Load("Menus/PlayerCustomizationMenu"));
        }
        Destroy(transform.root.gameObject);
    }

    public void quickStartButtonClicked() {
        // Clearing isTorunament and choosing QUICK_GAME tells later scenes, such as SceneManager,
        // which flow is running.
        ControllerScript.isTorunament = false;
        MenuManager.state = MenuManager.MenuState.FIGHT_MENU;
        BridgeScript.mode = BridgeScript.GameMode.QUICK_GAME;
        Instantiate(Resources.Load("SubMenus/VersusMenu3d"));
        Destroy(transform.root.gameObject);
    }

    public void settingsButtonClicked() {
        Instantiate(Resources.Load("SubMenus/SettingsMenu"));
    }

    public void PlayerGymButtonClicked() {
        Instantiate(Resources.Load("Menus/PlayerGymMenu"));
        Destroy(transform.root.gameObject);
    }

    public void moreGamesButtonClicked() {
        Debug.Log("moreGamesButtonClicked");
        // This handler does the same as MoreGamesButtonClicked below: it sets OnMoreGames and lets
        // the AdManager act on it, and does nothing when there is no "UI" object.
        GameObject uiObject = GameObject.FindGameObjectWithTag("UI");
        if (uiObject != null) {
            AdConstants.currentState = AdConstants.States.OnMoreGames;
            uiObject.GetComponent<AdManager>().ChangeState();
        }
    }

    public void RateUsButtonClicked() {
        Instantiate(Resources.Load("SubMenus/RateUsDialog"));
    }

    public void MoreGamesButtonClicked() {
        GameObject uiObject = GameObject.FindGameObjectWithTag("UI");
        if (uiObject != null) {
            AdConstants.currentState = AdConstants.States.OnMoreGames;
            uiObject.GetComponent<AdManager>().ChangeState();
        }
    }

    public void FacebookButtonClicked() {
        OpenFacebookPage();
    }
    public void LeaderboardButtonClicked() {
        // When not yet connected, the "leaderboard" request goes to GooglePlayServicesManager to
        // connect first. When connected, the leaderboard is shown at once.
        if (GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED) {
            // Connect to Google service
            GameObject.FindGameObjectWithTag("GooglePlayServices").GetComponent<GooglePlayServicesManager>().intializeGooglePlayServices("leaderboard");                                
        } else {
            GooglePlayManager.instance.showLeaderBoard("leaderboard_score");
        }
    }

    public void playerProgressButtonClicked() {
        Instantiate(Resources.Load("Menus/PlayerAchievementsMenu"));
        Destroy(transform.root.gameObject);
    }

    private static bool checkPackageAppIsPresent(string package) {
        // Walks the installed-package list from the Android PackageManager through the JNI bridge
        // and returns true on the first exact match (CompareTo == 0). It relies on the Android
        // runtime behind AndroidJavaClass.
        AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = cls.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject pm = activity.Call<AndroidJavaObject>("getPackageManager");
        AndroidJavaObject appList = pm.Call<AndroidJavaObject>("getInstalledPackages", 0);
        int packageCount = appList.Call<int>("size");
        for (int i = 0; i < packageCount; i++) {
            AndroidJavaObject appInfo = appList.Call<AndroidJavaObject>("get", i);
            string packageNew = appInfo.Get<string>("packageName");
            if (packageNew.CompareTo(package) == 0) {
                return true;
            }
        }
        return false;
    }

    public static void OpenFacebookPage() {
        // Opens the native app URI when that app's package is installed and falls back to the web
        // page in the browser otherwise.
        if (checkPackageAppIsPresent("com.facebook.katana")) {
            Application.OpenURL("fb://profile/100000000000000");
        } else {
            Application.OpenURL("http://facebook.com/mitetec");
        }
    }

    public void languageButtonClicked() {
        Instantiate(Resources.Load("Menus/LanguageSettings"));
        Destroy(transform.root.gameObject);
    }
}
