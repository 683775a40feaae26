using System.Collections;
using UnityEngine;

/// <summary>
/// Keeps the World Cup's team lists (team numbers) in PlayerPrefs.
/// </summary>
public class GameStorage
{
	public static void wcSave(ArrayList teams)
	{
		save("wcPlayingTeams", teams);
	}

	public static void wcS4Save(ArrayList teams)
	{
		save("wcSFTeams", teams);
	}

	public static void wcFinalSave(ArrayList teams)
	{
		save("wcFinalTeams", teams);
	}

	public static void wcLoad()
	{
		load("wcPlayingTeams", GameConstants.wcPlayingTeams);
	}

	public static void wcSFLoad()
	{
		load("wcSFTeams", GameConstants.wcSFTeams);
	}

	public static void wcFinalLoad()
	{
		load("wcFinalTeams", GameConstants.wcFinalTeams);
	}

	static void save(string key, ArrayList teams)
	{
		PlayerPrefs.SetString(key, string.Join(",", teams.ToArray()));
	}

	// Replaces the list's contents, so that loading twice gives the same list.
	static void load(string key, ArrayList teams)
	{
		teams.Clear();
		foreach (string team in PlayerPrefs.GetString(key, string.Empty).Split(new char[] {','}, System.StringSplitOptions.RemoveEmptyEntries)) {
			teams.Add(int.Parse(team));
		}
	}
}
