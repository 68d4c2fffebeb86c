// Stand-in for the OpenFeint social-gaming plug-in (OpenFeintFacade, OpenFeint.Orientation). The
// network service is gone and is not rebuilt: isUserLoggedIn answers LoggedIn, false unless a
// caller sets it, and every other call is only recorded in Calls and written with Debug.Log.
using System.Collections.Generic;
using UnityEngine;

namespace OpenFeint
{
    public enum Orientation { PORTRAIT, LANDSCAPE }
}

public class OpenFeintFacade
{
    public readonly List<string> Calls = new List<string>();
    public bool LoggedIn;

    private void Record(string call)
    {
        Calls.Add(call);
        Debug.Log("OpenFeint " + call);
    }

    public void Init(string productName, string productKey, string productSecret, string appId, OpenFeint.Orientation orientation) { Record("Init " + productName); }
    public void Dispose() { Record("Dispose"); }
    public bool isUserLoggedIn() { return LoggedIn; }
    public void UnlockAchievement(int achievementId) { Record("UnlockAchievement " + achievementId); }
    public void UpdateAchievement(int achievementId, float percentComplete, bool showNotification) { Record("UpdateAchievement " + achievementId + " " + percentComplete); }
    public void SubmitHighScore(int score, string displayText, string leaderboardId, bool silently) { Record("SubmitHighScore " + score + " " + leaderboardId); }
    public void LaunchAchievements() { Record("LaunchAchievements"); }
    public void LaunchDashboard() { Record("LaunchDashboard"); }
    public void LaunchDashboardWithLeaderboardID(string leaderboardId) { Record("LaunchDashboardWithLeaderboardID " + leaderboardId); }
}
