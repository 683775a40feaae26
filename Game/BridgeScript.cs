/*
 * Holds one match's state in static fields that any scene can read and write: mode, rounds, both
 * fighters' life and stamina, hit stats, round points and the result. The static constructor calls
 * clearAllValues, so the values are set before first use. Calling clearAllValues again puts them
 * back to how a match starts.
 */
using System.Collections.Generic;

/// <summary>
/// The match state that the fight, the HUD and the menus share.
/// </summary>
public class BridgeScript
{
	/// <summary>
	/// KO and WORLD_CUP are aliases with the same values as SuddenDeath and WorldCup, so either
	/// name compares equal.
	/// </summary>
	public enum GameMode { QUICK_GAME, CAREER, Tournament, TwoPlayer, SuddenDeath, WorldCup, KO = SuddenDeath, WORLD_CUP = WorldCup }
	/// <summary>
	/// PLAYER is 1 and EMEMY is 2, so the default 0 names no winner. Player is an alias of PLAYER.
	/// </summary>
	public enum Winner { PLAYER = 1, EMEMY, Player = PLAYER }
	public enum playerState { INTRO, VICTORY, PLAYER_DEATH }
	public enum enemyState { INTRO, ENEMY_DEATH, EMEMEY_VICTORY }
	/// <summary>
	/// FINAL is 1 and KNOCKOUT is 2, so the 0 that clearAllValues stores means no status yet.
	/// </summary>
	public enum WinStatus { FINAL = 1, KNOCKOUT }
	public enum GameCameraState { CAMERASTATE_INTRO }

	public static GameMode mode;
	public static int LabelRound;
	public static int currentRound;
	public static string RTime;
	public static float playerLife;
	public static float playerStamina;
	public static float enemyLife;
	public static float enemyStamina;
	public static bool canGetEnergy;
	public static bool canGetStamina;
	public static bool isRoundOver;
	public static bool canPlay;
	public static bool isGameEnded;
	public static float PLAYER_STAMINA_VALUE;
	public static float PLAYER_DEFENCE_VALUE;
	public static float PLAYER_STRENGTH_VALUE;
	public static int ENEMY_DEFENCE_VALUE;
	public static int ENEMY_STAMINA_VALUE;
	public static int ENEMY_STRENGTH_VALUE;
	public static int ENEMY_QUICKNESS_VALUE;
	/// <summary>
	/// Both lists are created once and cleared in place, so a reference held to them stays valid
	/// across matches.
	/// </summary>
	public static List<float> plRoundPoints = new List<float>();
	public static List<float> aiRoundPoints = new List<float>();
	public static float totalPlayerPoints;
	public static float totalAIPoints;
	public static string matchResults;
	public static Winner winner;
	public static playerState playerCurrentState;
	public static enemyState enemyCurrentState;
	public static int plTotalHitsPerRound;
	public static int plSuccessHitsPerRound;
	public static int plEffectivityPerRound;
	public static int aiTotalHitsPerRound;
	public static int aiSuccessHitsPerRound;
	public static int aiEffectivityPerRound;
	public static WinStatus winStatus;
	public static GameCameraState cameraState;

	static BridgeScript()
	{
		clearAllValues();
	}

	/// <summary>
	/// Puts the per-match values back to how a match starts. The winner stays as the fight left it,
	/// for the end screen that the match summary opens before it clears.
	/// </summary>
	public static void clearAllValues()
	{
		// mode and the player and enemy attribute values are not reset here either, so they carry
		// into the next match.
		LabelRound = 1;
		currentRound = 1;
		RTime = string.Empty;
		playerLife = 100;
		playerStamina = 100;
		enemyLife = 100;
		enemyStamina = 100;
		canGetEnergy = false;
		canGetStamina = false;
		isRoundOver = false;
		// canPlay starts true while every end-of-round and end-of-game flag starts false.
		canPlay = true;
		isGameEnded = false;
		plRoundPoints.Clear();
		aiRoundPoints.Clear();
		totalPlayerPoints = 0;
		totalAIPoints = 0;
		matchResults = string.Empty;
		winStatus = 0;
		playerCurrentState = playerState.INTRO;
		enemyCurrentState = enemyState.INTRO;
		cameraState = GameCameraState.CAMERASTATE_INTRO;
		plTotalHitsPerRound = 0;
		plSuccessHitsPerRound = 0;
		plEffectivityPerRound = 0;
		aiTotalHitsPerRound = 0;
		aiSuccessHitsPerRound = 0;
		aiEffectivityPerRound = 0;
	}
}
