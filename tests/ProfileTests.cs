/*
 * Tests of versus opponent selection, the settings menu and the player profile screen. The versus
 * test walks through opponents, buys a locked one and checks where back leads in each mode. The
 * settings tests cycle language and sound and check what each named button does. The profile test
 * checks validation, the saving of name, age and team, and where OK and back lead.
 */
using UnityEngine;
using Xunit;
using Mode = BridgeScript.GameMode;

public class ProfileTests : HostTest
{
    [Fact]
    public void VersusScreenWalksThroughTheOpponents()
    {
        Coins(100);
        // In SuddenDeath mode with nothing bought, the screen opens on rank 8, Marco of Italy,
        // with no buy button and an empty price.
        BridgeScript.mode = Mode.SuddenDeath;
        Run("SelectEnemyPlayerScript");
        SelectEnemyPlayerScript versus = Get<SelectEnemyPlayerScript>();
        // Local helper that joins rank, name, flag, price and buy-button visibility into one
        // string.
        string Shown() { SelectEnemyPlayerScript v = Get<SelectEnemyPlayerScript>(); return v.RankLabel.text + " " + v.team2Name.text + " " + v.team2Flag.spriteName + " " + v.playerPriceLabel.text + " " + v.buyButtonWidget.activeSelf; }
        Assert.Equal("8 Marco Italy  False", Shown());
        Assert.Equal(new[] { "30", "25", "40", "40" }, new[] { versus.staminaVal.text, versus.powerVal.text, versus.defenseVal.text, versus.quicknessVal.text });
        // Stamina 30 shows on the slider as 0.3.
        Assert.Equal(0.3f, versus.staminaSlider.value);
        Assert.Equal(MenuManager.MenuState.VERSUS_MENU, MenuManager.state);
        // Down from rank 8 goes to rank 1, priced 700. Up returns to rank 8, now showing price 0,
        // and up again shows rank 7 at 100.
        Tap<SelectEnemyPlayerScript>("buttonDownClicked");
        Assert.Equal("1 Jack England 700 True", Shown());
        Assert.Equal("85", versus.staminaVal.text);
        Tap<SelectEnemyPlayerScript>("buttonUpClicked");
        Assert.Equal("8 Marco Italy 0 False", Shown());
        Tap<SelectEnemyPlayerScript>("buttonUpClicked");
        Assert.Equal("7 Ivan Russia 100 True", Shown());
        Assert.Equal(1, versus.transform.childCount);
        Assert.Equal("Hips", versus.transform.GetChild(0).name);
        // Buying rank 7 with 100 coins unlocks Opponent_7, hides the buy button and leaves the
        // header at 0.
        Tap<SelectEnemyPlayerScript>("buyButtonClicked");
        Assert.True(GameConstants.isItemUnlocked("Opponent_7"));
        Assert.Equal("7 Ivan Russia 100 False", Shown());
        Assert.Equal("0", Find("Header").GetComponent<HeaderMenuListener>().coinsLabel.text);
        // Rank 6 costs 200, so buying it opens the insufficient-funds dialog with neededCoins 200.
        Tap<SelectEnemyPlayerScript>("buttonUpClicked");
        Tap<SelectEnemyPlayerScript>("buyButtonClicked");
        Assert.Equal(200, GameConstants.neededCoins);
        Opened("SubMenus/InsufficientAmoutDialog");
        // Starting the match loads Boxing_Match against the rank 6 opponent shown, setting team2
        // to 6.
        Assert.Contains("load level Boxing_Match", Tap<SelectEnemyPlayerScript>("startMatchButtonClicked"));
        Assert.Equal(6, ControllerScript.team2);
        Assert.Null(Find("SelectEnemyPlayerScript"));
        ControllerScript.team2 = 3;
        // Each mode's back button opens a different menu.
        var backs = new[] { (Mode.SuddenDeath, "Menus/MainMenu"), (Mode.WorldCup, "Menus/SuddenDeathTournament"),
            (Mode.TwoPlayer, "Menus/CountrySelectionMenu"), (Mode.Tournament, "Menus/wcGroupStage") };
        foreach (var (mode, menu) in backs)
        {
            BridgeScript.mode = mode;
            Run("SelectEnemyPlayerScript", "backButtonClicked");
            Opened(menu);
        }
        // In WorldCup mode the opponent comes from team2 (3 shows Wei, China) and the change
        // buttons are hidden.
        Run("BridgeScript.mode=WorldCup", "SelectEnemyPlayerScript");
        Assert.Equal("3 Wei China", Shown().Substring(0, 11));
        Assert.False(Get<SelectEnemyPlayerScript>().PlayerChangeButtons.activeSelf);
    }

    [Fact]
    public void SettingsChangeLanguageAndSound()
    {
        // Starting from saved index 6, two ups land on ENGLISH and one down from there on ITALIAN,
        // which close saves as 7. A later run from 7 moves down to RUSSIAN.
        GameConstants.saveMyLanguage(6);
        Run("SettingsMenuListener", "langUp", "langUp");
        Assert.Equal("ENGLISH", Localization.language);
        SettingsMenuListener settings = Get<SettingsMenuListener>();
        Assert.Equal("Btn_ON", settings.soundButton.GetComponent<UIButton>().normalSprite);
        Tap<SettingsMenuListener>("langDown");
        Assert.Equal("ITALIAN", Localization.language);
        // Toggling sound off stops the music and sets both the sprite and the normal sprite to
        // Btn_OFF. The toggle in the next run turns sound back on and plays the music.
        Assert.Contains("BackgroundMusic: stop", Tap<SettingsMenuListener>("gameSoundOnOff"));
        Assert.False(ControllerScript.isSoundOn());
        Assert.Equal(new[] { "Btn_OFF", "Btn_OFF" }, new[] { settings.soundButton.GetComponent<UISprite>().spriteName, settings.soundButton.GetComponent<UIButton>().normalSprite });
        Tap<SettingsMenuListener>("closeButtonClicked");
        Assert.Equal(7, GameConstants.loadMyLanguage());
        Assert.Null(Find("SettingsMenuListener"));
        Run("SettingsMenuListener", "langDown", "gameSoundOnOff");
        Assert.Equal("RUSSIAN", Localization.language);
        Assert.True(ControllerScript.isSoundOn());
        Assert.Contains("BackgroundMusic: play", output);
    }

    [Fact]
    public void SettingsButtonsDoWhatTheirNamesSay()
    {
        GameConstants.shareFacebook = "https://facebook.example/page";
        // The Facebook button opens whatever shareFacebook holds.
        Assert.Contains("open URL https://facebook.example/page", Run("SettingsMenuListener:FacebookButton", "OnClick"));
        Assert.Contains("open URL YOUR_APP_STORE_ID", Run("SettingsMenuListener:RateUsButton", "OnClick"));
        Assert.Contains("BackgroundMusic: play", Run("SettingsMenuListener:MusicButton", "+UISprite", "OnClick", "OnClick"));
        Assert.False(ControllerScript.isSoundOn());
        // Sharing stores 1 under FACEBOOK_SHARING.
        Run("SettingsMenuListener:FacebookShareButton", "+UISprite", "OnClick");
        Assert.Equal(1, PlayerPrefs.GetInt("FACEBOOK_SHARING"));
        Assert.Contains("[google play] signed in", Run("SettingsMenuListener:LeaderboardButton", "OnClick"));
        Assert.Contains("[ads] state OnMoreGames", Run("SettingsMenuListener", "moreGamesButtonClicked"));
        // Confirming the tutorial prompt loads Tutorial, unlocks the "Tutorial" item and removes
        // the alert.
        Run("SettingsMenuListener", "showTutorialButton", "AlertDialogManager", "okButtonClicked");
        Assert.Contains("load level Tutorial", output);
        Assert.True(GameConstants.isItemUnlocked("Tutorial"));
        Assert.Null(Find("AlertDialogManager"));
        // RemoveAds exists only while ads are still displayed.
        Run("SettingsMenuListener:RemoveAds");
        Assert.NotNull(Find("RemoveAds"));
        GameConstants.disableAds();
        Run("SettingsMenuListener:RemoveAds");
        Assert.Null(Find("RemoveAds"));
    }

    [Fact]
    public void ProfileSavesThePlayerAndGoesOn()
    {
        // On a fresh profile the close button is hidden. Up from the default team shows Italy, and
        // two downs show France.
        Run("UserProfileData", "upArrowClicked");
        UserProfileData profile = Get<UserProfileData>();
        Assert.False(profile.closeBtn);
        Assert.Equal("Italy", profile.team1Logo.spriteName);
        Tap<UserProfileData>("downArrowClicked");
        Tap<UserProfileData>("downArrowClicked");
        Assert.Equal("France", profile.team1Logo.spriteName);
        Tap<UserProfileData>("okBtnClicked");
        // OK with empty fields shows "enter all fields", and back shows the same text capitalised.
        Assert.Equal("enter all fields", profile.status.text);
        Tap<UserProfileData>("backButtonClicked");
        Assert.Equal("Enter all fields", profile.status.text);
        // From the default state, a valid save stores name, age and team 2, clears the WC unlock,
        // loads Tutorial and logs an Age_30 analytics screen.
        GameConstants.wcUnlock(1);
        profile.nameLabel.text = "Ann";
        profile.ageLabel.text = "30";
        Tap<UserProfileData>("okBtnClicked");
        Assert.Equal(new[] { "Ann", "30", "updated", "100" }, new[] { GameConstants.getPlayerName(), GameConstants.getPlayerAge(), profile.status.text,
            Find("Header").GetComponent<HeaderMenuListener>().coinsLabel.text });
        Assert.Equal(2, PlayerPrefs.GetInt("mySelectedTeam"));
        Assert.Equal(0, GameConstants.isWC_Unlocked());
        Assert.Contains("load level Tutorial", output);
        Assert.Contains("[analytics] screen Age_30", output);
        GameConstants.wcUnlock(1);
        // In IN_APP_STORE state, OK keeps the WC unlock and opens the main menu instead.
        MenuManager.state = MenuManager.MenuState.IN_APP_STORE;
        Run("UserProfileData", "okBtnClicked");
        Assert.Equal(1, GameConstants.isWC_Unlocked());
        Opened("Menus/MainMenu");
        // Back opens the customization menu, and the country button opens team select.
        Run("UserProfileData", "backButtonClicked");
        Opened("Menus/PlayerCustomizationMenu");
        Run("UserProfileData", "countryClicked");
        Opened("Menus/TeamSelectMenu");
    }
}
