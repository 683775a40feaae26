/*
 * Tests rules of the game's menu scripts through the HostTest helpers. Most tests set static
 * fields or PlayerPrefs first, then call Run with a script name and further names, and then check
 * labels, active flags, scene objects or the captured output. Get and Tap work on the component
 * left in place by Run, and a null from Find shows that an object has been removed.
 */
using UnityEngine;
using Xunit;

public class RuleTests : HostTest
{
    [Fact]
    public void AlertDialogFollowsItsCallersAndOnlyOkConfirms()
    {
        AlertDialogManager.descriptionText = "sure?";
        AlertDialogManager.enableCloseButton = false;
        AlertDialogManager.shouldShowCoinWidget = true;
        int confirmed = 0;
        // The delegate is held in a local so the same instance can be removed later, because the
        // confirm event is reached through the type and would otherwise stay attached for later
        // tests.
        AlertDialogManager.OnClickEvent count = () => confirmed++;
        AlertDialogManager.AlertDialogConfirmButtonClicked += count;
        // Closing through the close button must not raise the confirm event, so the count stays 0
        // and the dialog is removed.
        Run("AlertDialogManager", "closeButtonClicked");
        Assert.Equal(0, confirmed);
        Assert.Null(Find("AlertDialogManager"));
        Run("AlertDialogManager");
        AlertDialogManager dialog = Get<AlertDialogManager>();
        Assert.Equal("sure?", dialog.descriptionLabel.text);
        // With enableCloseButton false the close button is hidden, and with shouldShowCoinWidget
        // true the coin widget is shown.
        Assert.True(!dialog.closeButton.activeSelf && dialog.coinWidget.activeSelf);
        Tap<AlertDialogManager>("okButtonClicked");
        AlertDialogManager.AlertDialogConfirmButtonClicked -= count;
        // This check comes after unsubscribing, and one OK tap counts exactly once.
        Assert.Equal(1, confirmed);
        Assert.Null(Find("AlertDialogManager"));
    }

    [Fact]
    public void InsufficientCoinsDialogConfirmsToItsCallerOnce()
    {
        Run("PlayerGymMenuScript", "increaseStrengthButton", "InsufficientAmountDialogListener");
        InsufficientAmountDialogListener dialog = Get<InsufficientAmountDialogListener>();
        Assert.Equal(new[] { "InSufficient Coins", "300" }, new[] { dialog.descriptionLabel.text, dialog.coinLabel.text });
        Assert.True(dialog.closeButton.activeSelf);
        // The dialog opened from the gym menu reports the OK click, but the same dialog run on its
        // own reports nothing.
        Assert.Contains("onclick Event recieved", Tap<InsufficientAmountDialogListener>("okButtonClicked"));
        Assert.DoesNotContain("onclick Event recieved", Run("InsufficientAmountDialogListener", "okButtonClicked"));
    }

    [Fact]
    public void ProfileGoesOnByTheMenuItCameFrom()
    {
        GameConstants.unlockItem("Tutorial");
        PlayerPrefs.SetString("playerName", "Ann");
        PlayerPrefs.SetString("playerAge", "30");
        // Coming from the player custom menu, OK opens the customization menu at once, and the
        // output never mentions the unlocked Tutorial.
        MenuManager.state = MenuManager.MenuState.PLAYER_CUSTOM_MENU;
        Run("UserProfileData", "okBtnClicked");
        Opened("Menus/PlayerCustomizationMenu");
        Assert.DoesNotContain("Tutorial", output);
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
        // Coming from the main menu, the customization menu is absent right after OK and appears
        // only after 40 frames.
        Run("UserProfileData", "okBtnClicked", "30");
        Assert.Null(Find("Menus/PlayerCustomizationMenu(Clone)"));
        Frames(40);
        Opened("Menus/PlayerCustomizationMenu");
    }

    [Fact]
    public void NoMatchesPlayedMeansNoWinsAndNoStars()
    {
        PlayerPrefs.SetInt("SOUND", 0);
        Run("PlayerAchievementsMenu", "3", "PlayerProgressSubmenuManager");
        PlayerAchievementsMenu achievements = Get<PlayerAchievementsMenu>();
        // With no matches played, won, played and rate all read 0, the slider stays at 0 and the
        // progress submenu shows 0% with the 0_star sprite.
        Assert.Equal(new[] { "0", "0", "0%" }, new[] { achievements.totalMatchesWonLabel.text, achievements.totalMatchesPlayedLabel.text, achievements.winRateLabel.text });
        Assert.Equal(0, achievements.progressSlider.value);
        Assert.DoesNotContain("play once", output);
        PlayerProgressSubmenuManager progress = Get<PlayerProgressSubmenuManager>();
        Assert.Equal("0%0_star", progress.winPercentageLabel.text + progress.starsSprite.spriteName);
    }

    [Fact]
    public void HudPopupsOpenOnlyWhileTheGameRuns()
    {
        BridgeScript.playerLife = 20;
        BridgeScript.playerStamina = 20;
        Run("HUDMenu", "staminaGainButtonClicked", "continueButton");
        // Opening the stamina popup and pressing continue leaves the time scale at 1.
        Assert.Equal(1, Time.timeScale);
        // With the time scale at 0, the energy tap shows no coins widget and the stamina button
        // stays active.
        Time.timeScale = 0;
        Tap<HUDMenu>("energyGainButtonClicked");
        Assert.False(Get<HUDMenu>().totalCoinsWidget.activeSelf);
        Assert.True(Get<HUDMenu>().staminaGainBtn.activeSelf);
    }

    [Fact]
    public void SettingsShowSoundOffAndGymAtTheTopAsksTheTopPrice()
    {
        PlayerPrefs.SetInt("SOUND", 0);
        Run("SettingsMenuListener");
        // When SOUND is 0, the sound button shows the Btn_OFF sprite and the background music is
        // not playing.
        Assert.Equal("Btn_OFF", Get<SettingsMenuListener>().soundButton.GetComponent<UISprite>().spriteName);
        Assert.False(Find("BackgroundMusic").GetComponent<AudioSource>().isPlaying);
        // At a Defence of 90, the increase asks for 900 coins, the label still reads 90 and
        // buyDefenceLabel is off.
        PlayerPrefs.SetFloat("Defence", 90);
        Run("PlayerEfficiencyMenuListener", "increaseDefenceButton");
        Assert.Equal(900, GameConstants.neededCoins);
        Assert.Equal("90", Get<PlayerEfficiencyMenuListener>().player_current_defenseValue.text);
        Assert.False(Get<PlayerEfficiencyMenuListener>().buyDefenceLabel);
    }

    [Fact]
    public void QuickGameVersusStartsWithoutAnOpponentAndTheFirstArrowBringsOne()
    {
        Run("SelectEnemyPlayerScript");
        SelectEnemyPlayerScript versus = Get<SelectEnemyPlayerScript>();
        // The versus menu starts with no child and an empty team name, and after the first up
        // arrow its first child is Hips and the name is Ivan.
        Assert.Equal(0, versus.transform.childCount);
        Assert.Equal("", versus.team2Name.text);
        new GameObject("Opponent_8").transform.parent = versus.transform;
        Tap<SelectEnemyPlayerScript>("buttonUpClicked");
        Assert.Equal("Hips", versus.transform.GetChild(0).name);
        Assert.Equal("Ivan", versus.team2Name.text);
    }
}
