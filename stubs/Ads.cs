// Stand-in for the ad manager plug-in: it reports each ad state it is told of and shows no ad.
using System;
using UnityEngine;

public static class AdConstants
{
    public enum States { OnBecomeActive, OnMainMenu, OnMoreGames, OnGameOver }
    public static bool isfirstTime = true;
    public static States currentState;
}

public class AdManager : MonoBehaviour
{
    public void ChangeState() { Console.WriteLine("[ads] state " + AdConstants.currentState + ", no ad shown"); }
}
