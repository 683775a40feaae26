/*
 * Tests of the end-of-match screens. The summary formats round and total points and sets end poses
 * from the winner, and its quit button routes to an end menu chosen by game mode. The quick-match,
 * knockout-final and in-match gym screens pay or charge coins and save results. State is seeded
 * through statics and PlayerPrefs, or through "Name=value" arguments to Run.
 */
using UnityEngine;
using Xunit;
using Mode = BridgeScript.GameMode;

public class MatchMenuTests : HostTest
{
    [Fact]
    public void MatchSummaryShowsPointsAndEndPoses()
    {
        // team2 3 shows China with opponent Wei; team1 stays at 1, England, from HostTest.
        ControllerScript.team2 = 3;
        PlayerPrefs.SetString("playerName", "Ann");
        BridgeScript.totalPlayerPoints = 19.5f;
        BridgeScript.totalAIPoints = 17;
        BridgeScript.matchResults = "Won By Points";
        BridgeScript.winner = BridgeScript.Winner.PLAYER;
        // Round points arrive as comma lists in the Run arguments. Every points label uses one
        // decimal, so 10 shows "10.0" and 17 shows "17.0". The result text is lower-cased after a
        // "result: " prefix.
        Run("BridgeScript.plRoundPoints=10,9.5", "BridgeScript.aiRoundPoints=9,8", "MatchEndMenuManager");
        MatchEndMenuManager summary = Get<MatchEndMenuManager>();
        Assert.Equal(new[] { "10.0", "9.5", "9.0", "8.0", "19.5", "17.0", "Ann", "Wei", "England", "China", "result: won by points" }, new[] {
            summary.playerPointsLabel[0].text, summary.playerPointsLabel[1].text, summary.AIPointsLabel[0].text, summary.AIPointsLabel[1].text,
            summary.totalPlayerPointsLabel.text, summary.totalAIPointsLabel.text, summary.ownTeamLabel.text, summary.otherTeamLabel.text,
            summary.ownTeamSprite.spriteName, summary.otherTeamSprite.spriteName, summary.results.text });
        // A player win poses the player in VICTORY and the enemy in ENEMY_DEATH. An enemy win
        // swaps them.
        Assert.Equal(BridgeScript.playerState.VICTORY, BridgeScript.playerCurrentState);
        Assert.Equal(BridgeScript.enemyState.ENEMY_DEATH, BridgeScript.enemyCurrentState);
        BridgeScript.winner = BridgeScript.Winner.EMEMY;
        Run("MatchEndMenuManager");
        Assert.Equal(BridgeScript.playerState.PLAYER_DEATH, BridgeScript.playerCurrentState);
        Assert.Equal(BridgeScript.enemyState.EMEMEY_VICTORY, BridgeScript.enemyCurrentState);
        // SuddenDeath and KO both route to the knockout end menu, and WorldCup and WORLD_CUP both
        // route to the world cup end menu.
        var ends = new[] { (Mode.QUICK_GAME, "QuickMatchEndMenuManager"), (Mode.SuddenDeath, "KOMatchEndMenuManager"), (Mode.KO, "KOMatchEndMenuManager"),
            (Mode.WorldCup, "WCMatchEndMenuManager"), (Mode.WORLD_CUP, "WCMatchEndMenuManager") };
        foreach (var (mode, menu) in ends)
        {
            BridgeScript.totalPlayerPoints = 5;
            BridgeScript.matchResults = "KO";
            // Quitting opens the mode's end menu, removes the summary, empties aiRoundPoints and
            // resets the total to 0 and the result to empty, so together they read "0".
            Run("BridgeScript.mode=" + mode, "MatchEndMenuManager", "QuitMatchButtonClicked");
            Opened("SubMenus/" + menu);
            Assert.Null(Find("MatchEndMenuManager"));
            Assert.Empty(BridgeScript.aiRoundPoints);
            Assert.Equal("0", BridgeScript.totalPlayerPoints + BridgeScript.matchResults);
        }
        Assert.Contains("load level Boxing_Match", Run("MatchEndMenuManager", "restartButtonClicked"));
    }

    [Fact]
    public void QuickMatchEndPaysTheWinner()
    {
        Coins(100);
        // A player win in a quick game shows "reward" and pays 40 coins, raising 100 to 140, and
        // records one match played and one won.
        Run("BridgeScript.winner=PLAYER", "BridgeScript.mode=QUICK_GAME", "MatchEndMenuManager", "QuitMatchButtonClicked", "QuickMatchEndMenuManager", "40");
        QuickMatchEndMenuManager end = Get<QuickMatchEndMenuManager>();
        Assert.Contains("[ads] state OnGameOver", output);
        Assert.Equal(new[] { "reward", "40" }, new[] { end.winBonusLabel.text, end.coinLabel.text });
        Assert.Equal(new[] { 1, 1, 140 }, new[] { GameConstants.totalNumberOfMatchesPlayed(), GameConstants.totalNumberOfMatchesWon(), GameConstants.getCoins() });
        BridgeScript.winner = BridgeScript.Winner.EMEMY;
        // After a loss, Resume records another played match with no win and no coins, loads
        // MainMenu and removes the menu.
        Run("QuickMatchEndMenuManager", "ResumeButtonClicked");
        Assert.Equal(new[] { 2, 1, 140 }, new[] { GameConstants.totalNumberOfMatchesPlayed(), GameConstants.totalNumberOfMatchesWon(), GameConstants.getCoins() });
        Assert.Contains("load level MainMenu", output);
        Assert.Null(Find("QuickMatchEndMenuManager"));
        Assert.Contains("load level MainMenu", Run("QuickMatchEndMenuManager", "EndMatchButtonClicked"));
        QuickMatchEndMenuManager lost = Get<QuickMatchEndMenuManager>();
        // A loss shows "match loss" and 0 coins.
        Assert.Equal(new[] { "match loss", "0" }, new[] { lost.winBonusLabel.text, lost.coinLabel.text });
        Assert.Contains("load level Boxing_Match", Tap<QuickMatchEndMenuManager>("RestartButtonClicked"));
        Assert.Contains("[ads] state OnMoreGames", Tap<QuickMatchEndMenuManager>("MoreGamesButtonCLicked"));
    }

    [Fact]
    public void KnockoutFinalDialogPaysTheWinner()
    {
        // A winner value of 1 shows the win text and pays 100 coins, raising 100 to 200.
        GameConstants.isSuddenMatchWinner = 1;
        Run("koFinalDialogueListener", "40");
        koFinalDialogueListener dialog = Get<koFinalDialogueListener>();
        Assert.Equal(new[] { "congratulations!!! you win the knockout tournament", "100" }, new[] { dialog.descriptionLabel.text, dialog.coinLabel.text });
        Assert.Equal(200, GameConstants.getCoins());
        // Closing with winner 0 pays nothing, loads MainMenu, saves the match number under
        // SuddenDeathMatchNumber and returns the menu state to SUDDEN_DEATH_MENU.
        GameConstants.isSuddenMatchWinner = 0;
        GameConstants.suddenDeathMatchNumber = 3;
        Run("koFinalDialogueListener", "closeButtonClicked");
        Assert.Equal(200, GameConstants.getCoins());
        Assert.Contains("load level MainMenu", output);
        Assert.Equal(3, PlayerPrefs.GetInt("SuddenDeathMatchNumber"));
        Assert.Equal(MenuManager.MenuState.SUDDEN_DEATH_MENU, MenuManager.state);
        Assert.Null(Find("koFinalDialogueListener"));
        GameConstants.suddenDeathMatchNumber = 4;
        // After a loss, OK loads no level but still saves match number 4 and removes the dialog.
        Run("koFinalDialogueListener");
        Assert.Equal(new[] { "you lost the knockout tournament.", "0" }, new[] { Get<koFinalDialogueListener>().descriptionLabel.text, Get<koFinalDialogueListener>().coinLabel.text });
        Assert.DoesNotContain("load level", Tap<koFinalDialogueListener>("okButtonClicked"));
        Assert.Equal(4, PlayerPrefs.GetInt("SuddenDeathMatchNumber"));
        Assert.Null(Find("koFinalDialogueListener"));
    }

    [Fact]
    public void GymInTheMatchUpgradesForItsPrice()
    {
        // Stamina is saved at 80, while defence and strength use their defaults of 45 and 30. The
        // upgrade prices read 900, 500 and 400.
        Coins(1000);
        PlayerPrefs.SetFloat("Stamina", 80);
        Run("PlayerEfficiencyMenuListener");
        PlayerEfficiencyMenuListener gym = Get<PlayerEfficiencyMenuListener>();
        Assert.Equal(new[] { "1000", "80", "900", "45", "500", "30", "400" }, new[] { gym.totalCoins.text, gym.player_current_staminaValue.text,
            gym.buyStaminaLabel.text, gym.player_current_defenseValue.text, gym.buyDefenceLabel.text, gym.player_current_strengthValue.text, gym.buyStrengthLabel.text });
        // Sliders show value / 100. The next-level sliders add 10, so stamina goes 0.8 to 0.9 and
        // defence 0.45 to 0.55.
        Assert.Equal(new[] { 0.8f, 0.45f, 0.55f }, new[] { gym.currentStamina.value, gym.currentDefense.value, gym.nextDefense.value });
        Assert.Equal(0.9f, gym.nextStamina.value, 3);
        // The 900 stamina upgrade leaves 1000 - 900 = 100 coins and saves stamina 90.
        Tap<PlayerEfficiencyMenuListener>("increaseStaminaButton");
        Assert.Equal(new[] { "100", "90" }, new[] { gym.totalCoins.text, gym.player_current_staminaValue.text });
        Assert.Equal(90, PlayerPrefs.GetFloat("Stamina"));
        Assert.False(gym.buyStaminaLabel);
        Assert.True(gym.buyDefenceLabel);
        // With 100 coins the 400 defence upgrade fails: neededCoins becomes 400, the
        // insufficient-funds dialog opens and defence stays 45.
        Tap<PlayerEfficiencyMenuListener>("increaseDefenceButton");
        Assert.Equal(400, GameConstants.neededCoins);
        Opened("SubMenus/InsufficientAmoutDialog");
        Assert.Equal("45", gym.player_current_defenseValue.text);
        // Back opens the main menu by default and the versus menu when subState is VERSUS_MENU.
        // During Boxing_Match it only closes itself.
        Tap<PlayerEfficiencyMenuListener>("BackButtonClicked");
        Opened("Menus/MainMenu");
        MenuManager.subState = MenuManager.SubMenuState.VERSUS_MENU;
        Run("PlayerEfficiencyMenuListener", "BackButtonClicked");
        Opened("SubMenus/VersusMenu3d");
        MenuManager.subState = 0;
        Application.loadedLevelName = "Boxing_Match";
        Run("PlayerEfficiencyMenuListener", "BackButtonClicked");
        Assert.Null(Find("PlayerEfficiencyMenuListener"));
        Assert.Null(Find("Menus/MainMenu(Clone)"));
    }

    [Fact]
    public void GymMenuUpgradesForItsPrice()
    {
        Coins(500);
        PlayerPrefs.SetString("playerName", "ann");
        PlayerPrefs.SetFloat("Strength", 90);
        // Defence 45 to 55 costs 500 and leaves 0 coins. The stamina upgrade then fails at its
        // price of 600, which lands in neededCoins.
        Run("PlayerGymMenuScript", "increaseDefenceButton", "increaseStaminaButton");
        PlayerGymMenuScript gym = Get<PlayerGymMenuScript>();
        Assert.Equal(MenuManager.MenuState.PLAYER_GYM_MENU, MenuManager.state);
        // The name is shown in upper case. Strength 90 comes from prefs.
        Assert.Equal(new[] { "ANN", "England", "55", "600", "50", "600", "90" }, new[] { gym.playerName.text, gym.playerNationality.spriteName,
            gym.player_current_defenseValue.text, gym.buyDefenceLabel.text, gym.player_current_staminaValue.text, gym.buyStaminaLabel.text, gym.player_current_strengthValue.text });
        Assert.False(gym.buyStrengthLabel);
        Assert.Equal("0", Find("Header").GetComponent<HeaderMenuListener>().coinsLabel.text);
        Assert.Equal(55, PlayerPrefs.GetFloat("Defence"));
        Assert.Equal(600, GameConstants.neededCoins);
        Opened("SubMenus/InsufficientAmoutDialog");
        // The back button follows the same subState routing as the in-match gym.
        MenuManager.subState = MenuManager.SubMenuState.VERSUS_MENU;
        Tap<PlayerGymMenuScript>("BackButtonClicked");
        Opened("SubMenus/VersusMenu3d");
        MenuManager.subState = MenuManager.SubMenuState.NONE;
        Run("PlayerGymMenuScript", "BackButtonClicked");
        Opened("Menus/MainMenu");
    }
}
