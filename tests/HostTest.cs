/*
 * Base class for the game tests. Its constructor gives each test class its own prefs file through
 * the PLAYERPREFS environment variable, clears that file, and resets the engine and the static
 * state of the game scripts, so no test sees leftovers from another. The helpers run the host,
 * send messages, step frames and capture console output. Every capture fails the test if the
 * engine recorded an error. Parallel runs are disabled for the assembly because all of this state
 * is static.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game through the host, with PlayerPrefs cleared and in a file of the test's own.</summary>
public abstract class HostTest
{
    /// <summary>
    /// Console text collected across every Capture since the last Run, so a test can search output
    /// from earlier steps.
    /// </summary>
    protected string output = "";

    protected HostTest()
    {
        // The file is named after the concrete test class and deleted first, so prefs from a
        // previous run are never read back.
        string file = Path.Combine(Path.GetTempPath(), "prefs-" + GetType().Name + ".txt");
        File.Delete(file);
        Environment.SetEnvironmentVariable("PLAYERPREFS", file);
        PlayerPrefs.DeleteAll();
        Engine.Reset();
        BridgeScript.clearAllValues();
        BridgeScript.mode = 0;
        BridgeScript.winner = 0;
        ControllerScript.team1 = ControllerScript.team2 = 1;
        MenuManager.state = 0;
        MenuManager.subState = 0;
        editPlayerMenuListener.customMenuState = 0;
        AdConstants.isfirstTime = true;
        GooglePlayConnection.state = GPConnectionState.STATE_DISCONNECTED;
        AndroidJavaObject.installedPackages = "";
        Application.loadedLevelName = "";
        Localization.language = "ENGLISH";
        // Reflection clears the private static confirm callback on both dialog types, so a
        // callback set in one test cannot fire in the next.
        foreach (Type dialog in new[] { typeof(AlertDialogManager), typeof(InsufficientAmountDialogListener) })
            dialog.GetField("AlertDialogConfirmButtonClicked", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    protected string Capture(Action action)
    {
        StringWriter writer = new StringWriter();
        TextWriter console = Console.Out;
        // Console.Out is restored in finally even if the action throws, so later output still
        // reaches the console.
        Console.SetOut(writer);
        try { action(); }
        finally { Console.SetOut(console); }
        output += writer;
        // An engine error fails the test only after the output has been appended, so it can still
        // be inspected.
        Assert.Empty(Engine.errors);
        return writer.ToString();
    }

    /// <summary>
    /// Run clears output first, so afterwards output holds this run plus any later Capture calls.
    /// </summary>
    protected string Run(params string[] args) { output = ""; return Capture(() => Host.Run(args)); }
    protected string Tap<T>(string handler) where T : Component { return Capture(() => Get<T>().gameObject.SendMessage(handler)); }
    protected void Frames(int count) { Capture(() => { for (int i = 0; i < count; i++) Engine.Frame(); }); }
    /// <summary>
    /// Returns the first component of type T found on any engine object, or null when none has one.
    /// </summary>
    protected static T Get<T>() where T : class { return Engine.objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null); }
    protected static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name); }
    protected static void Opened(string prefab) { Assert.NotNull(Find(prefab + "(Clone)")); }
    protected static void Coins(int coins) { GameConstants.updateCoins(coins); }
}
