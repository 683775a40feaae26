/*
 * Tests GameConstants, which keeps coins, unlocks, looks, the ad flag, match counts, tournament
 * progress, gym values and language in PlayerPrefs. Each test starts from the cleared prefs that
 * HostTest sets up. Most tests write a value, clear or change the in-memory copy and load it
 * again, so they check both the save path and the load path. The rest capture console output to
 * see what the game reports to its social, Google Play and analytics layers.
 */
using System.Collections;
using System.Globalization;
using UnityEngine;
using Xunit;
using G = GameConstants;

public class GameConstantsTests : HostTest
{
    [Fact]
    public void CoinsItemsAndUnlocksAreKept()
    {
        // 100 is the balance with empty prefs. updateCoins replaces the balance rather than adding
        // to it: after 250 the balance reads 250, not 350.
        Assert.Equal(100, G.getCoins());
        G.updateCoins(250);
        Assert.Equal(250, G.getCoins());
        Assert.False(G.isItemUnlocked("Opponent_3") || G.isKnockoutUnlocked() || G.isTournamentUnlock());
        G.unlockItem("Opponent_3");
        G.unlockKnockout();
        G.unLockTournament();
        Assert.True(G.isItemUnlocked("Opponent_3") && G.isKnockoutUnlocked() && G.isTournamentUnlock());
        // Both calls return ints, so a sum of 0 here and 2 after the unlock calls shows each flag
        // went from 0 to 1.
        Assert.Equal(0, G.isWC_Unlocked() + G.isKO_Unlocked());
        G.wcUnlock(1);
        G.koUnlock(1);
        Assert.Equal(2, G.isWC_Unlocked() + G.isKO_Unlocked());
        // Defaults with empty prefs: beard, hair and moustache are empty strings, tattoo is "0",
        // and skin, gloves and shorts are "1".
        Assert.Equal(new[] { "", "", "", "1", "0", "1", "1" }, new[] { G.getBeard(), G.getHair(), G.getMoustache(), G.getSkin(), G.getTattoo(), G.getGloves(), G.getShorts() });
        G.setBeard("b"); G.setHair("h"); G.setMoustache("m"); G.setSkin("s"); G.setTattoo("t"); G.setGloves("g"); G.setShorts("p");
        Assert.Equal(new[] { "b", "h", "m", "s", "t", "g", "p" }, new[] { G.getBeard(), G.getHair(), G.getMoustache(), G.getSkin(), G.getTattoo(), G.getGloves(), G.getShorts() });
        Assert.True(G.shoudDisplayAds());
        G.disableAds();
        Assert.False(G.shoudDisplayAds());
    }

    [Fact]
    public void MatchRecordReachesTheLeaderboards()
    {
        G.recordAMatchComplete();
        G.recordAMatchComplete();
        // Capture returns only this call's output. The first win reports score 1 through the
        // social layer, and nothing goes to Google Play while it is disconnected.
        string won = Capture(G.recordAMatchWon);
        Assert.Equal(2, G.totalNumberOfMatchesPlayed());
        Assert.Equal(1, G.totalNumberOfMatchesWon());
        Assert.Contains("[social] report score 1 to leaderboard_score", won);
        Assert.DoesNotContain("google play", won);
        // Once connected, the second win (2 in total) is also submitted through Google Play.
        GooglePlayConnection.state = GPConnectionState.STATE_CONNECTED;
        Assert.Contains("[google play] submit score 2 to leaderboard_score", Capture(G.recordAMatchWon));
    }

    [Fact]
    public void WorldCupComesBackOnceHoweverOftenLoaded()
    {
        G.wcPlayingTeams = new ArrayList { 1, 2, 3, 4 };
        G.wcSFTeams = new ArrayList { 1, 2 };
        G.wcFinalTeams = new ArrayList { 2 };
        G.wcMatchNumber = 3;
        G.wcknockoutMatch = 1;
        ControllerScript.winningTeam = "France";
        // Saving logs an analytics screen name built from both match counters, 3 and 1.
        Assert.Contains("[analytics] screen WC_STATUS_wcMatchNumber_3_wcKOMatchNumber_1", Capture(G.wcSavetournamentStaticVariablesValue));
        // The counter and winning team are cleared before loading so the asserts can only pass if
        // the load restores them.
        G.wcMatchNumber = 0;
        ControllerScript.winningTeam = "";
        G.wcLoadtournamentStaticVariablesValue();
        // Loading twice must not duplicate entries: the lists still hold four, two and one teams,
        // so a load replaces them rather than appending.
        G.wcLoadtournamentStaticVariablesValue();
        Assert.Equal(new object[] { 1, 2, 3, 4, 1, 2, 2 }, new ArrayList(G.wcPlayingTeams) { G.wcSFTeams[0], G.wcSFTeams[1], G.wcFinalTeams[0] }.ToArray());
        Assert.Equal(6, G.wcPlayingTeams.Count + G.wcSFTeams.Count);
        // 3 + 1 from the saved match counters.
        Assert.Equal(4, G.wcMatchNumber + G.wcknockoutMatch);
        Assert.Equal("France", ControllerScript.winningTeam);
        G.wcUnlock(1);
        // Quitting clears the saved tournament and the WC unlock, so the following load finds no
        // teams and wctournamentSave is 0.
        G.wcQuitAndResetStaticVariables();
        G.wcLoadtournamentStaticVariablesValue();
        Assert.Empty(G.wcPlayingTeams);
        Assert.Equal(0, G.isWC_Unlocked() + G.wctournamentSave);
        // Even with a team added, saving after a quit leaves the "wcSave" key at 0.
        G.wcPlayingTeams.Add(5);
        G.wcSavetournamentStaticVariablesValue();
        Assert.Equal(0, PlayerPrefs.GetInt("wcSave", 0));
    }

    [Fact]
    public void KnockoutIsSavedLoadedAndReset()
    {
        // With no save, the knockout starts at match 1.
        G.LoadSuddenDeathTournament();
        Assert.Equal(1, G.suddenDeathMatchNumber);
        G.suddenDeathMatchNumber = 5;
        G.saveSuddenDeathTournament();
        G.suddenDeathMatchNumber = 0;
        G.LoadSuddenDeathTournament();
        Assert.Equal(5, G.suddenDeathMatchNumber);
        G.koUnlock(1);
        // The reset writes 1 to the "isSuddenMatchWinner" key even though the field was 0, and it
        // also restores match 1 and clears the KO unlock.
        G.isSuddenMatchWinner = 0;
        G.SuddenDeathQuitAndResetStaticVariables();
        G.LoadSuddenDeathTournament();
        Assert.Equal(1, G.suddenDeathMatchNumber);
        Assert.Equal(0, G.isKO_Unlocked());
        Assert.Equal(1, PlayerPrefs.GetInt("isSuddenMatchWinner"));
    }

    [Fact]
    public void GymValuesHaveDefaultsAndAreSaved()
    {
        // Defaults with no saved gym values: stamina 50, defence 45, strength 30.
        G.loadAllPlayerGymValues();
        Assert.Equal(new[] { 50f, 45f, 30f }, new[] { BridgeScript.PLAYER_STAMINA_VALUE, BridgeScript.PLAYER_DEFENCE_VALUE, BridgeScript.PLAYER_STRENGTH_VALUE });
        BridgeScript.PLAYER_STAMINA_VALUE = 60;
        BridgeScript.PLAYER_DEFENCE_VALUE = 70;
        BridgeScript.PLAYER_STRENGTH_VALUE = 80;
        // Each setter saves the current BridgeScript value. Zeroing the values afterwards proves
        // the next load reads them back from prefs.
        G.setStamina(); G.setDefence(); G.setStrength();
        BridgeScript.PLAYER_STAMINA_VALUE = BridgeScript.PLAYER_DEFENCE_VALUE = BridgeScript.PLAYER_STRENGTH_VALUE = 0;
        G.loadAllPlayerGymValues();
        Assert.Equal(new[] { 60f, 70f, 80f }, new[] { BridgeScript.PLAYER_STAMINA_VALUE, BridgeScript.PLAYER_DEFENCE_VALUE, BridgeScript.PLAYER_STRENGTH_VALUE });
    }

    /// <summary>
    /// Each row gives a UI culture, the language it should select and the saved index. pt-PT is not
    /// listed, so ENGLISH stays and the saved index 3 is kept.
    /// </summary>
    [Theory]
    [InlineData("fr-FR", "FRENCH", 1)]
    [InlineData("it-IT", "ITALIAN", 7)]
    [InlineData("pt-PT", "ENGLISH", 3)]
    public void SystemLanguageIsSelectedWhenListed(string culture, string language, int index)
    {
        // Index 3 is the value that must survive when the culture is not listed.
        G.saveMyLanguage(3);
        CultureInfo before = CultureInfo.CurrentUICulture;
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        // The original culture is restored in finally, so later tests run under it even if the
        // call throws.
        try { Capture(G.getSystemLanguage); }
        finally { CultureInfo.CurrentUICulture = before; }
        Assert.Equal(language, Localization.language);
        Assert.Equal(index, G.loadMyLanguage());
    }

    [Fact]
    public void MatchStatsAreReset()
    {
        GameStatsScript.ownTeamGoals = GameStatsScript.otherTeamGoals = GameStatsScript.ownTeamAttacks = GameStatsScript.otherTeamAttacks = 2;
        GameStatsScript.ownTeamCorner = GameStatsScript.otherTeamCorner = GameStatsScript.ownTeamPasses = GameStatsScript.otherTeamPasses = 3;
        // All eight counters must be zero, which is checked through their sum.
        GameStatsScript.resetStatsData();
        Assert.Equal(0, GameStatsScript.ownTeamGoals + GameStatsScript.otherTeamGoals + GameStatsScript.ownTeamAttacks + GameStatsScript.otherTeamAttacks
            + GameStatsScript.ownTeamCorner + GameStatsScript.otherTeamCorner + GameStatsScript.ownTeamPasses + GameStatsScript.otherTeamPasses);
    }
}
