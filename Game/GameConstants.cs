/*
 * Holds the game's tuning numbers and shared runtime state as static fields, and keeps player
 * progress in PlayerPrefs under fixed string keys: coins, unlock flags, cosmetic choices, gym
 * stats, match counts, language and tournament progress. Save and load pairs copy in-memory
 * statics, such as suddenDeathMatchNumber, the world cup team lists and the BridgeScript gym
 * values, to and from those keys, so a load must run before the statics are read. Most
 * single-value setters call PlayerPrefs.Save at once, but the tournament, team, gym and language
 * writers do not, and leave flushing to a later Save.
 */
using UnityEngine;
using System;
using System.Collections;


public class GameConstants 
{
	public const string INAPPKEY_PILE_OF_COINS = "com.zalbevel.playboxing.pileofcoins";
	public const string INAPPKEY_BAG_OF_COINS = "com.zalbevel.playboxing.bagofcoins";
	public const string INAPPKEY_SACK_OF_COINS = "com.zalbevel.playboxing.sackofcoins";
	public const string INAPPKEY_PITCHER_OF_COINS = "com.zalbevel.playboxing.pitcherofcoins";
	public const string INAPPKEY_TRUNK_OF_COINS = "com.zalbevel.playboxing.trunkofcoins";
	public const string twitterConsumerKey = "YOUR_TWITTER_CONSUMER_KEY";
	public const string twitterConsumerSecret = "YOUR_TWITTER_CONSUMER_SECRET";
	public static int TOTAL_NUMBER_OF_TEAMS = 5;
	/// <summary>
	/// The position of each name in this array is the index that getSystemLanguage stores under
	/// MyLanguage, so reordering it changes what saved indexes mean.
	/// </summary>
	public static string [] lang = new string [] {"ENGLISH", "FRENCH", "CHINESE", "SPANISH", "GERMAN", "JAPANESE", "RUSSIAN", "ITALIAN"};
	public static int neededCoinsToBuyEnergy = 100;
	public static int neededCoinsToBuyStamina = 20;
	public static int suddenDeathTournamentEntryFees = 100;
	public static int suddenDeathMatchNumber	= 1;
	public static int suddenDeathTotalMatches	= 8;
	public static int coinsToRestartSuddenDeathMatch = 100;
	public static int coinsToWinSuddenDeathMatch	 = 20;
	public static int totalCoinEarnKOMatchWin 		= 350;
	public static int coinsToLooseSuddenDeathMatch   = 10 ;
	public static int coinsToWinSuddenDeathTournament = 100;
	public static string INAPPKEY_REMOVEADS = "com.zalbevel.playboxing.disableads";
	public static string INAPPKEY_GERMANY_STADIUM = "ZalbeVel.PlayFootballMatch.GermanyStadium";
	public static string INAPPKEY_BRAZIL_STADIUM = "ZalbeVel.PlayFootballMatch.BrazilStadium";
	public static string FACEBOOK_SHARING_MESSAGE = "Street Fighter Boxing 3D. Love it https://itunes.apple.com/app/id";
	public static string REMOVE_ADS_KEY = "REMOVE_ADS_KEY";
	public static bool isDev = true;
	public static bool isHalfTimeAnimationRunning = false;
	public static int  perfectSnatchAvailableCount = 2;
	public static bool 	isfirstTime = true;
	public static int signupGooglePlayServices = 0;
	public static int  getEmail = 0;
	public static int  comeBackMessageAfterSeconds = 86400;
	public static int comeBackMessagesArraySize = 0;
	public static string  storeAppID = string.Empty;
	public static int  ratepopubRateMeAfter = 3;
	public static string ratepopubTitle = "a";
	public static string  ratepopubMessage = "a";
	public static string ratepopubOkButtonText = "a";
	public static string  ratepopubLaterButtonText = "a";
	public static string ratepopubMoreGamesButtonText = "a";
	public static string ratepopubUrl = "YOUR_APP_STORE_ID";
	public static string ratepopubMoreGamesUrl = string.Empty;
	public static string  shareFacebook = string.Empty;
	public static string shareTwitter = string.Empty;
	public static string shareGooglePlus = string.Empty;
	public static string shareWebsite = string.Empty;
	public static string GoogleAnalyticsV4Key = string.Empty;
	public static int wcTournamentEntryFees = 150;
	public static int wcMatchWinPoints 	= 2;
	public static int wcMatchLosePoints = 0;
	public static int wcMatchDrawPoints = 1;
	public static int coinsEarnWCMatchWin = 20;
	public static int coinsEarnWCMatchLose = 0;
	public static int coinsEarnWCMatchDraw = 40;
	public static int totalCoinEarnWCMatchWin = 100;
	public static int coinsToRestartwcMatch = 100;
	public static int coinsToWinCup = 300;
	public static int coinsToLooseCup = 100;
	public const int wcTotalMatches = 3;
	public static int wcMatchNumber = 0;
	public static int wcknockoutMatch = 0;
	public static int wctournamentSave = 0;
	public static ArrayList wcPlayingTeams = new ArrayList();
	public static ArrayList wcKOTeams = new ArrayList();	
	public static ArrayList wcSFTeams = new ArrayList();	
	public static ArrayList wcFinalTeams = new ArrayList();	
	public static int matchesNeedToUpgradeLevel = 5;
	public static int coinsToUnlockStadium3 		= 200;
	public static int coinsToUnlockStadium2 		= 250;
	public static int CoinsEarnQuickMatchWin 		= 40;
	public static int CoinsEarnQuickMatchLose 		= 20;
	public static int coinsEarnKnockoutWin 			= 50;
	public static int coinsEarnKnockoutLose 		= 20;
	public static int coinsToRestartKnockoutMatch   = 99;
	public static int coinsEarntournamentMatchWin 	= 50;
	public static int coinsEarntournamentMatchLose  = 20;
	public static int coinsEarntournamentMatchDraw  = 30;
	/// <summary>
	/// Of these runtime fields, only mySelectedTeam and isSuddenMatchWinner are written to
	/// PlayerPrefs by this class.
	/// </summary>
	public static int neededCoins;
	public static string beardName;
	public static string moustacheName;
	public static string hairName;
	public static string gloveName;
	public static string skinName;
	public static string OpponentPlayerName;
	public static string OpponentTeamName;
	public static int OpponentNumber;	
	public static int isSuddenMatchWinner;
	public static string comeBackTitle;
	public static string[] comeBackMessages;
	public static string tournamentOppenentTeam;
	public static int mySelectedTeam;
	
	/// <summary>
	/// Puts sudden death back at match 1, writes 0 to KO_Unlock, and sets isSuddenMatchWinner to 1
	/// both in memory and in prefs, without calling Save.
	/// </summary>
	public static void SuddenDeathQuitAndResetStaticVariables()
	{
		PlayerPrefs.SetInt("SuddenDeathMatchNumber",1);
		PlayerPrefs.SetInt("KO_Unlock",0);
		GameConstants.isSuddenMatchWinner = 1;
		PlayerPrefs.SetInt("isSuddenMatchWinner", GameConstants.isSuddenMatchWinner);
	}

	public static void saveSuddenDeathTournament()
	{
		PlayerPrefs.SetInt("SuddenDeathMatchNumber",suddenDeathMatchNumber);
	}
	
	/// <summary>
	/// With no saved key the match number starts at 1, which matches the field's initial value.
	/// </summary>
	public static void LoadSuddenDeathTournament()
	{
		suddenDeathMatchNumber = PlayerPrefs.GetInt("SuddenDeathMatchNumber",1);
	}
	
	void Start () 
	{
	}

	/// <summary>
	/// Ads show unless disableAds has stored 0, because the default of 1 applies to a fresh
	/// install.
	/// </summary>
	public static bool shoudDisplayAds()
	{

		return PlayerPrefs.GetInt("ADS_KEY", 1) == 1;
	}
	
	public static void disableAds()
	{
		PlayerPrefs.SetInt("ADS_KEY", 0);
		PlayerPrefs.Save();
	}

	public static bool isKnockoutUnlocked()
	{
		// KNOCKOUT is a separate key from the KO_Unlock flag that koUnlock and isKO_Unlocked use,
		// so the two do not affect each other.
		return PlayerPrefs.GetInt("KNOCKOUT", 0) == 1;
	}
	
	public static void unlockKnockout()
	{
		PlayerPrefs.SetInt("KNOCKOUT", 1);
		PlayerPrefs.Save();
	}

	public static bool isTournamentUnlock()
	{
		return PlayerPrefs.GetInt("TOURNAMENT", 0) == 1;
	}
	
	public static void unLockTournament()
	{
		PlayerPrefs.SetInt("TOURNAMENT", 1);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Overwrites the whole balance rather than adding to it. To add a reward, pass getCoins() plus
	/// the amount: a balance of 100 plus CoinsEarnQuickMatchWin of 40 means calling
	/// updateCoins(140).
	/// </summary>
	public static void updateCoins(int coins)
	{
		PlayerPrefs.SetInt("COINS_KEY", coins);
		PlayerPrefs.Save();
	}
	
	public static int getCoins()
	{
		// A player with no saved balance starts with 100 coins.
		return PlayerPrefs.GetInt("COINS_KEY", 100);
	}
	
	public static void saveMySelectedTeam()
	{
		PlayerPrefs.SetInt("mySelectedTeam",mySelectedTeam);
	}
	
	public static void loadMySelectedTeam()
	{
		// With no saved selection the team defaults to 1.
		mySelectedTeam = PlayerPrefs.GetInt("mySelectedTeam",1);
	}
	
	/// <summary>
	/// Each cosmetic setter saves at once. The getters fall back to an empty string for beard, hair
	/// and moustache, to "1" for skin, gloves and shorts, and to "0" for tattoo.
	/// </summary>
	public static void setBeard(string itemName)
	{
		PlayerPrefs.SetString("Beard",itemName);
		PlayerPrefs.Save();
	}
	
	public static string getBeard()
	{
		return PlayerPrefs.GetString("Beard",string.Empty);
	}
	
	public static void setHair(string itemName)
	{
		PlayerPrefs.SetString("Hairs",itemName);
		PlayerPrefs.Save();
	}
	
	public static string getHair()
	{
		return PlayerPrefs.GetString("Hairs",string.Empty);
	}
	
	public static void setMoustache(string itemName)
	{
		PlayerPrefs.SetString("Moustache",itemName);
		PlayerPrefs.Save();
	}
	
	public static string getMoustache()
	{
		return PlayerPrefs.GetString("Moustache",string.Empty);
	}
	
	public static void setSkin(string itemName)
	{
		PlayerPrefs.SetString("Skin",itemName);
		PlayerPrefs.Save();
	}
	
	public static string getSkin()
	{
		return PlayerPrefs.GetString("Skin","1");
	}
	
	public static void setTattoo(string itemName)
	{
		PlayerPrefs.SetString("Tattoo",itemName);
		PlayerPrefs.Save();
	}
	
	public static string getTattoo()
	{
		return PlayerPrefs.GetString("Tattoo","0");
	}
	
	public static void setGloves(string itemName)
	{
		PlayerPrefs.SetString("Gloves",itemName);
		PlayerPrefs.Save();
	}
	
	public static string getGloves()
	{
		return PlayerPrefs.GetString("Gloves","1");
	}
	
	public static void setShorts(string itemName)
	{
		PlayerPrefs.SetString("Shorts",itemName);
		PlayerPrefs.Save();
	}
	
	public static string getShorts()
	{
		return PlayerPrefs.GetString("Shorts","1");
	}
	
	public static string getPlayerName()
	{
		return PlayerPrefs.GetString("playerName", string.Empty);
	}
	
	public static string getPlayerAge()
	{
		return PlayerPrefs.GetString("playerAge", string.Empty);
	}
	
	// Method to verify wheater the player is a new player or not....
	
	public static int totalNumberOfMatchesPlayed()
	{
		return PlayerPrefs.GetInt("MatchedPlayed", 0);
	}
	
	/// <summary>
	/// Read, add one, write: a stored count of 4 becomes 5 and is saved at once.
	/// </summary>
	public static void recordAMatchComplete()
	{
		int matchesPlayed = totalNumberOfMatchesPlayed();
		matchesPlayed = matchesPlayed + 1;
		PlayerPrefs.SetInt("MatchedPlayed", matchesPlayed);
		PlayerPrefs.Save();
	}
	
	public static int totalNumberOfMatchesWon()
	{
		return PlayerPrefs.GetInt("MatchedWon", 0);
	}
	
	/// <summary>
	/// The count is saved before it is submitted, so both leaderboard calls report the new total.
	/// The Google Play submission runs only while the connection state is connected, while
	/// ControllerScript.submitScoreToLeaderBoard is called in every case.
	/// </summary>
	public static void recordAMatchWon()
	{
		int matchesWon = totalNumberOfMatchesWon();
		matchesWon = matchesWon + 1;
		PlayerPrefs.SetInt("MatchedWon", matchesWon);
		PlayerPrefs.Save();
		
		ControllerScript.submitScoreToLeaderBoard(totalNumberOfMatchesWon(),"leaderboard_score");
		
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED){
			GooglePlayManager.instance.submitScore("leaderboard_score",matchesWon);	
		}
	}		
	
	public static void wcSaveWinningTeam()
	{
		// The winning team lives in ControllerScript's static field, and wcLoadWinningTeam writes
		// the saved value back into it.
		PlayerPrefs.SetString("WinningTeam",ControllerScript.winningTeam);	
	}
	
	public static void wcLoadWinningTeam()
	{
		ControllerScript.winningTeam = PlayerPrefs.GetString("WinningTeam",string.Empty);	
	}
	
	/// <summary>
	/// Writes nothing unless more than one team is still in the playing list, so an earlier save
	/// stays in place when the list is empty or has a single team. wcKOTeams is not included in the
	/// save.
	/// </summary>
	public static void wcSavetournamentStaticVariablesValue()
	{
		if(wcPlayingTeams.Count > 1)
		{
			PlayerPrefs.SetInt("wcSave", 1);
			PlayerPrefs.SetInt("wcMatchNumber", wcMatchNumber);
			PlayerPrefs.SetInt("wcKOMatchNumber",wcknockoutMatch);
			
			// The analytics screen name carries both match counters, so progress can be read from
			// the logged name.
			GoogleAnalyticsV4.instance.LogScreen("WC_STATUS_wcMatchNumber_" + wcMatchNumber + "_wcKOMatchNumber_" + wcknockoutMatch);
			
			Debug.Log("WC_STATUS_wcMatchNumber_" + wcMatchNumber + "_wcKOMatchNumber_" + wcknockoutMatch);
			
			GameStorage.wcSave(wcPlayingTeams);
			GameStorage.wcS4Save(wcSFTeams);
			GameStorage.wcFinalSave(wcFinalTeams);
			wcSaveWinningTeam();
			PlayerPrefs.Save();
		}
	}
	
	public static void wcLoadtournamentStaticVariablesValue()
	{
		// The wcSave flag is kept in wctournamentSave even when it is 0, so callers can check it
		// after loading to see whether a tournament was restored.
		wctournamentSave = PlayerPrefs.GetInt("wcSave", 0);
		if(wctournamentSave == 1 )
		{
			// GameStorage's loads replace the contents of the playing, semi-final and final lists,
			// so loading twice gives the same lists.
			wcPlayingTeams.Clear();
			wcMatchNumber = PlayerPrefs.GetInt("wcMatchNumber", 0);
			wcknockoutMatch = PlayerPrefs.GetInt("wcKOMatchNumber",0);
			GameStorage.wcLoad();
			GameStorage.wcSFLoad();
			GameStorage.wcFinalLoad();
			wcLoadWinningTeam();
		}
	}
	
	/// <summary>
	/// Empties all four team lists, zeroes the counters and writes cleared values for the save
	/// flag, counters, winning team and WorldCupUnlock, without calling Save.
	/// </summary>
	public static void wcQuitAndResetStaticVariables()
	{
		wcPlayingTeams.Clear();
		wcSFTeams.Clear();
		wcKOTeams.Clear();
		wcFinalTeams.Clear();
		wcMatchNumber = 0;
		wctournamentSave = 0;
		wcknockoutMatch= 0;
		PlayerPrefs.SetInt("wcSave", 0);
		PlayerPrefs.SetInt("wcMatchNumber", 0);
		PlayerPrefs.SetInt("wcKOMatchNumber",0);
		PlayerPrefs.SetString("WinningTeam",string.Empty);
		PlayerPrefs.SetInt("WorldCupUnlock",0);
	}
	
	// Gym values related
	
	public static void setStamina()
	{
		// The gym values live in BridgeScript's statics. The set methods persist the current
		// value, and the get methods write the stored value back into BridgeScript instead of
		// returning it.
		PlayerPrefs.SetFloat("Stamina",BridgeScript.PLAYER_STAMINA_VALUE);
	}
	
	public static void getStamina()
	{
		// Defaults for a new player are stamina 50, defence 45 and strength 30.
		BridgeScript.PLAYER_STAMINA_VALUE = PlayerPrefs.GetFloat("Stamina",50f);
	}
	
	public static void setDefence()
	{
		PlayerPrefs.SetFloat("Defence",BridgeScript.PLAYER_DEFENCE_VALUE);
	}
	
	public static void getDefence()
	{
		BridgeScript.PLAYER_DEFENCE_VALUE = PlayerPrefs.GetFloat("Defence",45f);
	}
	
	public static void setStrength()
	{
		PlayerPrefs.SetFloat("Strength",BridgeScript.PLAYER_STRENGTH_VALUE);
	}
	
	public static void getStrength()
	{
		BridgeScript.PLAYER_STRENGTH_VALUE = PlayerPrefs.GetFloat("Strength",30f);
	}
	
	/// <summary>
	/// Restores all three gym stats into BridgeScript in one call.
	/// </summary>
	public static void loadAllPlayerGymValues()
	{
		getStamina();
		getDefence();
		getStrength();
	}
	
	/// <summary>
	/// The key is supplied by the caller, so any item can be flagged. isItemUnlocked treats only a
	/// stored value of exactly 1 as unlocked.
	/// </summary>
	public static void unlockItem(string key)
	{
		PlayerPrefs.SetInt(key,1);
		PlayerPrefs.Save();
	}
	
	public static bool isItemUnlocked(string key)
	{
		return PlayerPrefs.GetInt(key,0) == 1;
	}
	
	public static void wcUnlock(int unlock)
	{
		PlayerPrefs.SetInt("WorldCupUnlock",unlock);
	}
	
	public static int isWC_Unlocked()
	{
		// Returns the raw int flag rather than a bool, defaulting to 0.
		return PlayerPrefs.GetInt("WorldCupUnlock",0);
	}
	
	public static void koUnlock(int unlock)
	{
		PlayerPrefs.SetInt("KO_Unlock",unlock);
	}
	
	public static int isKO_Unlocked()
	{
		return PlayerPrefs.GetInt("KO_Unlock",0);
	}
	
	/// <summary>
	/// Compares the device language name with each entry of lang, ignoring case. For example,
	/// French lowercases to "french" and matches index 1, so Localization.language becomes
	/// "FRENCH", that localization is loaded and 1 is stored under MyLanguage. When nothing
	/// matches, no localization is loaded and MyLanguage is left as it was.
	/// </summary>
	public static void getSystemLanguage()
	{
		Debug.Log(Application.systemLanguage);

		for(int i = 0; i < lang.Length ; i++)
		{
			if(Application.systemLanguage.ToString().ToLower() == lang[i].ToString().ToLower())
			{
				Localization.language = Application.systemLanguage.ToString().ToUpper();
				Localization.LoadAndSelect(Localization.language);
				PlayerPrefs.SetInt("MyLanguage",i);
				Debug.Log("matched...: " + Localization.language);
			}
		}
	}
	

	public static void saveMyLanguage(int myLanguage)
	{
		PlayerPrefs.SetInt("MyLanguage",myLanguage);
	}
	
	public static int loadMyLanguage()
	{
		// With nothing stored this returns 0, the index of ENGLISH in lang.
		return PlayerPrefs.GetInt("MyLanguage",0);
	}
}
