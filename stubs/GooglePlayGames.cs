// Stand-in for the Google Play Games plug-in. Sign-in is not rebuilt: it succeeds at once.
// Scores are kept in memory and reported as lines.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTED }

public static class GooglePlayConnection
{
    public static GPConnectionState state = GPConnectionState.STATE_DISCONNECTED;
}

public class GooglePlayManager
{
    public static readonly GooglePlayManager instance = new GooglePlayManager();
    readonly Dictionary<string, long> best = new Dictionary<string, long>();

    public void submitScore(string leaderboardId, long score)
    {
        long old;
        if (!best.TryGetValue(leaderboardId, out old) || score > old) best[leaderboardId] = score;
        Console.WriteLine("[google play] submit score " + score + " to " + leaderboardId);
    }

    public void showLeaderBoard(string leaderboardId)
    {
        long score;
        // A leaderboard with no submitted score reports a best of 0 here, and only a line is
        // written, where the plug-in opens the Google Play leaderboard screen.
        best.TryGetValue(leaderboardId, out score);
        Console.WriteLine("[google play] show leaderboard " + leaderboardId + ", best " + score);
    }
}

public class GooglePlayServicesManager : MonoBehaviour
{
    public void intializeGooglePlayServices(string action)
    {
        GooglePlayConnection.state = GPConnectionState.STATE_CONNECTED;
        Console.WriteLine("[google play] signed in");
        if (action == "leaderboard") GooglePlayManager.instance.showLeaderBoard("leaderboard_score");
    }
}
