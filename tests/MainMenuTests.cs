/*
 * Tests of the main menu and the screens around it. Each test drives the game through Run, which
 * takes a component name and the messages to send it, optionally preceded by "Name=value"
 * settings. The tests check labels filled from PlayerPrefs, the prefab each button opens, and the
 * links that leave the game. They also check how the achievements, progress, celebration and
 * scene-manager screens respond to the win record and the menu state.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : HostTest
{
    [Fact]
    public void MainMenuShowsThePlayerAndOpensEachMenu()
    {
        // Coins, name and team are stored before Run so the menu shows them as it starts.
        Coins(300);
        PlayerPrefs.SetString("playerName", "Ann");
        PlayerPrefs.SetInt("mySelectedTeam", 2);
        Run("MainMenuListener");
        MainMenuListener menu = Get<MainMenuListener>();
        // Team index 2 shows the France flag.
        Assert.Equal(new[] { "300", "Ann", "France" }, new[] { menu.coinsLabel.text, menu.playerName.text, menu.flag.spriteName });
        Assert.Contains("[ads] state OnBecomeActive", output);
        Assert.True(Find("BackgroundMusic").GetComponent<AudioSource>().isPlaying);
        // AdsCoins adds 500: 300 becomes 800.
        Tap<MainMenuListener>("AdsCoins");
        Assert.Equal(800, GameConstants.getCoins());
        var buttons = new[] { ("quickStartButtonClicked", "SubMenus/VersusMenu3d"), ("tournamentButtonClicked", "Menus/CareerMenu"),
            ("EditPlayerButtonClicked", "Menus/PlayerCustomizationMenu"), ("PlayerGymButtonClicked", "Menus/PlayerGymMenu"),
            ("storeButtonClicked", "Menus/StoreMenu"), ("settingsButtonClicked", "SubMenus/SettingsMenu"), ("RateUsButtonClicked", "SubMenus/RateUsDialog"),
            ("playerProgressButtonClicked", "Menus/PlayerAchievementsMenu"), ("languageButtonClicked", "Menus/LanguageSettings") };
        // Each button gets a fresh Run, which clears output. OnBecomeActive was logged by the
        // first run in this test and must not be logged again by any later one.
        foreach (var (button, prefab) in buttons)
        {
            Run("MainMenuListener", button);
            Assert.DoesNotContain("OnBecomeActive", output);
            Opened(prefab);
        }
        // The tournament button sets CAREER mode, and none of the buttons after it in the list
        // changes the mode.
        Assert.Equal(BridgeScript.GameMode.CAREER, BridgeScript.mode);
        // On its own, quick start removes the main menu, sets QUICK_GAME and moves the menu state
        // to FIGHT_MENU.
        Run("MainMenuListener", "quickStartButtonClicked");
        Assert.Null(Find("MainMenuListener"));
        Assert.Equal(BridgeScript.GameMode.QUICK_GAME, BridgeScript.mode);
        Assert.Equal(MenuManager.MenuState.FIGHT_MENU, MenuManager.state);
        // With an empty player name, edit player opens the profile menu instead of the
        // customization menu.
        PlayerPrefs.SetString("playerName", "");
        Run("MainMenuListener", "EditPlayerButtonClicked");
        Opened("Menus/PlayerProfileMenu");
        Run("MainMenuListener");
        // An object tagged StoreMenu counts as an open store, so the store button opens no second
        // copy.
        new GameObject("open store") { tag = "StoreMenu" };
        Tap<MainMenuListener>("storeButtonClicked");
        Assert.Null(Find("Menus/StoreMenu(Clone)"));
        // With Escape pressed the menu requests quit, and AdsCoins grants nothing, so the balance
        // stays at 800.
        Run("Input.pressedKey=Escape", "MainMenuListener", "AdsCoins");
        Assert.True(Application.quitRequested);
        Assert.Equal(800, GameConstants.getCoins());
    }

    [Fact]
    public void MainMenuLinksLeaveTheGame()
    {
        // Without the Facebook app the web page opens. When the app is listed in
        // installedPackages, the app profile URL is used instead.
        Assert.Contains("open URL http://facebook.com/mitetec", Run("MainMenuListener", "FacebookButtonClicked"));
        Assert.Contains("open URL fb://profile/", Run("AndroidJavaObject.installedPackages=com.android.chrome,com.facebook.katana", "MainMenuListener", "FacebookButtonClicked"));
        // The first leaderboard press signs in and shows the board. The second press finds the
        // player already signed in and does not sign in again.
        Run("MainMenuListener", "LeaderboardButtonClicked");
        Assert.Contains("[google play] signed in", output);
        Assert.Contains("[google play] show leaderboard leaderboard_score", output);
        Assert.DoesNotContain("signed in", Run("MainMenuListener", "LeaderboardButtonClicked"));
        Assert.Contains("[ads] state OnMoreGames", Run("MainMenuListener", "MoreGamesButtonClicked"));
    }

    [Fact]
    public void SlidingMenuOpensAndCloses()
    {
        // Opening the sliding menu pauses time and shows the overlay and buttons. Closing it
        // resumes time and hides them.
        Run("MoreGamesSlidingMenuManager", "knobArrowButtonClicked");
        MoreGamesSlidingMenuManager menu = Get<MoreGamesSlidingMenuManager>();
        Assert.Equal(0, Time.timeScale);
        Assert.True(menu.transparentBackgroudImage.activeSelf && menu.facebookButton.activeSelf && menu.rateUsButton.activeSelf);
        // 28.18 is the open x position and -334.9 the closed one, compared to three decimals. The
        // arrow turns to 180 degrees when open.
        Assert.Equal(28.18f, menu.slidingBackground.transform.localPosition.x, 3);
        Assert.Equal(180, menu.knobArrowSprite.transform.localEulerAngles.z, 3);
        Tap<MoreGamesSlidingMenuManager>("knobArrowButtonClicked");
        Assert.Equal(1, Time.timeScale);
        Assert.False(menu.transparentBackgroudImage.activeSelf || menu.facebookButton.activeSelf || menu.rateUsButton.activeSelf);
        Assert.Equal(-334.9f, menu.slidingBackground.transform.localPosition.x, 3);
        // Rating opens the store page and stores 1 under USER_RATED_APP.
        Assert.Contains("open URL https://play.google.com/store/apps/details?id=", Tap<MoreGamesSlidingMenuManager>("rateusButtonClicked"));
        Assert.Equal(1, PlayerPrefs.GetInt("USER_RATED_APP"));
    }

    [Fact]
    public void StoreLinkOpensTheAppPage()
    {
        // androidURL comes from the Run argument and is appended to the store page URL.
        Assert.Contains("open URL https://play.google.com/store/apps/details?id=com.example.game",
            Run("OpenUrlOnButtonClick.androidURL=com.example.game", "OpenUrlOnButtonClick", "OnClick"));
    }

    [Fact]
    public void AchievementsClimbToTheWinRate()
    {
        // 1 win in 10 matches gives 10% on both the win-rate label and the slider label.
        PlayerPrefs.SetInt("MatchedPlayed", 10);
        PlayerPrefs.SetInt("MatchedWon", 1);
        Run("PlayerAchievementsMenu", "25");
        PlayerAchievementsMenu menu = Get<PlayerAchievementsMenu>();
        Assert.Equal(new[] { "1", "10", "10%", "10%" }, new[] { menu.totalMatchesWonLabel.text, menu.totalMatchesPlayedLabel.text, menu.winRateLabel.text, menu.percentageSliderLabel.text });
        Assert.Contains("play once progressIncreaseSound", output);
        Assert.Null(menu.GetComponent<AudioSource>());
        // Help opens an alert whose text starts with "Progress tracker". Back opens the main menu
        // and removes this menu.
        Run("PlayerAchievementsMenu", "progressBarHelpButton", "backButtonClicked");
        Assert.StartsWith("Progress tracker", AlertDialogManager.descriptionText);
        Opened("SubMenus/AlertDialog");
        Opened("Menus/MainMenu");
        Assert.Null(Find("PlayerAchievementsMenu"));
    }

    [Fact]
    public void ProgressStarsFollowTheWinRate()
    {
        // Wins out of 10 with the expected label and star sprite: 20% gives 0 stars, 40% gives 1,
        // 60% gives 2 and 90% gives 3.
        foreach (var (won, text, stars) in new[] { (2, "20%", "0_star"), (4, "40%", "1_star"), (6, "60%", "2_star"), (9, "90%", "3_star") })
        {
            PlayerPrefs.SetInt("MatchedPlayed", 10);
            PlayerPrefs.SetInt("MatchedWon", won);
            Run("PlayerProgressSubmenuManager");
            PlayerProgressSubmenuManager progress = Get<PlayerProgressSubmenuManager>();
            Assert.Equal(text + stars, progress.winPercentageLabel.text + progress.starsSprite.spriteName);
        }
    }

    [Fact]
    public void CelebrationOpensTheFinalDialogOfItsTournament()
    {
        // In SUDDEN_DEATH_MENU state the celebration opens the knockout final dialog. In MAIN_MENU
        // state, back loads MainMenu and opens the world cup final dialog.
        MenuManager.state = MenuManager.MenuState.SUDDEN_DEATH_MENU;
        Run("PlayerCelebrationMenuListener");
        Opened("SubMenus/koFinalDialog");
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
        Assert.Contains("load level MainMenu", Run("PlayerCelebrationMenuListener", "backButtonClicked"));
        Opened("SubMenus/wcFinalDialog");
    }

    [Fact]
    public void TeamSelectionSceneOpensItsMenu()
    {
        // When the loaded level is TeamSelectionScene, SceneManager picks the tournament menu or
        // the team select menu from isTorunament.
        Application.loadedLevelName = "TeamSelectionScene";
        ControllerScript.isTorunament = true;
        Run("SceneManager");
        Opened("Menus/TournamentMenu");
        ControllerScript.isTorunament = false;
        Run("SceneManager");
        Opened("Menus/TeamSelectMenu");
    }
}
