// Stand-in for the Google Analytics v4 plug-in: each screen logged is reported as a line.
using System;

public class GoogleAnalyticsV4
{
    public static readonly GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();
    public void LogScreen(string title) { Console.WriteLine("[analytics] screen " + title); }
}
