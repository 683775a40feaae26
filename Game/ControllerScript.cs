/*
 * Static helpers for the menus: team and fighter names looked up by team number, scene loading,
 * the sound setting and other flags kept in PlayerPrefs, and leaderboard score reports.
 */
using UnityEngine;

/// <summary>
/// Teams, scenes and the settings that the menus share.
/// </summary>
public class ControllerScript
{
	public static int team1 = 1;
	public static int team2 = 1;
	public static string winningTeam = string.Empty;
	public static bool isTorunament;

	// Index 0 is unused: team numbers run from 1 to 8, one for each opponent.
	static string[] teams = new string[] {"", "England", "France", "China", "Spain", "Germany", "Japan", "Russia", "Italy"};
	static string[] players = new string[] {"", "Jack", "Pierre", "Wei", "Carlos", "Hans", "Kenji", "Ivan", "Marco"};

	public static string[] getArrayOfTeams()
	{
		// Returns the array itself, so a caller that changes an element changes the names for
		// every caller.
		return teams;
	}

	public static string getTeamNameInt(int team)
	{
		// There is no range check: a team number outside 0 to 8 throws IndexOutOfRangeException.
		return teams[team];
	}

	public static string getPlayerNameInt(int team)
	{
		return players[team];
	}

	public static void LoadGamePlayScene()
	{
		Application.LoadLevel("Boxing_Match");
	}

	public static void LoadMainMenuScene()
	{
		Application.LoadLevel("MainMenu");
	}

	public static bool isSoundOn()
	{
		// Sound counts as on until it is first set, because the default is 1.
		return PlayerPrefs.GetInt("SOUND", 1) == 1;
	}

	public static void toggleSoundOnOff(bool on)
	{
		PlayerPrefs.SetInt("SOUND", on ? 1 : 0);
		PlayerPrefs.Save();
		if (on) {
			// Needs BackgroundMusicController.instance to have been set by that controller's
			// Awake. play checks the setting that was just saved.
			BackgroundMusicController.instance.play();
		} else {
			BackgroundMusicController.instance.stop();
		}
	}

	public static void toggleFacebookSharingOnOff(int on)
	{
		PlayerPrefs.SetInt("FACEBOOK_SHARING", on);
		PlayerPrefs.Save();
	}

	public static void hasUserRatedApp()
	{
		PlayerPrefs.SetInt("USER_RATED_APP", 1);
		PlayerPrefs.Save();
	}

	public static void displayTutorial()
	{
		GameConstants.unlockItem("Tutorial");
		Application.LoadLevel("Tutorial");
	}

	public static void submitScoreToLeaderBoard(int score, string leaderboard)
	{
		// The callback only logs whether the report succeeded.
		Social.ReportScore(score, leaderboard, success => Debug.Log("score reported: " + success));
	}
}
