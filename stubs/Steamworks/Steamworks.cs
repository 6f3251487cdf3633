// Stand-in for Steamworks.NET and the Steam client: achievements and stats are kept in memory for
// this run, and the persona name comes from the environment. No Steam service is reached.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Steamworks
{
    public static class SteamUserStats
    {
        static readonly HashSet<string> achievements = new HashSet<string>();
        static readonly Dictionary<string, int> stats = new Dictionary<string, int>();

        public static bool SetAchievement(string pchName) => achievements.Add(pchName) || true;

        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            pbAchieved = achievements.Contains(pchName);
            return true;
        }

        public static bool SetStat(string pchName, int nData)
        {
            stats[pchName] = nData;
            return true;
        }

        public static bool GetStat(string pchName, out int pData) => stats.TryGetValue(pchName, out pData);

        public static bool ResetAllStats(bool bAchievementsToo)
        {
            stats.Clear();
            if (bAchievementsToo) achievements.Clear();
            return true;
        }

        public static bool StoreStats() => true;
        public static bool RequestCurrentStats() => true;
    }

    public static class SteamFriends
    {
        public static string GetPersonaName() => Environment.GetEnvironmentVariable("USER") ?? Environment.UserName;
    }
}

/// <summary>
/// Stand-in for the Steam client answering: Steam is initialized from the first SteamManager's
/// Awake until its OnDestroy; a later copy leaving does not shut Steam down.
/// </summary>
public class SteamManager : MonoBehaviour
{
    static SteamManager live;

    public static bool Initialized => live != null;

    private void Awake()
    {
        if (live == null) live = this;
    }

    private void OnDestroy()
    {
        if (live == this) live = null;
    }
}
