/*
 * Keeps one persistent instance that other code reaches through the static instance field to
 * reset, unlock or set Steam stats and achievements. Each method returns without effect while
 * SteamManager reports Steam as not initialized.
 */
using Steamworks;
using UnityEngine;

public class Achievement : MonoBehaviour
{
    public static Achievement instance;
    public int statBosses;
    public int statCristals;

    private void Awake()
    {
        // The first instance becomes the shared one and survives scene loads; any later copy
        // destroys its own GameObject.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }
    public void ResetAchievement()
    {
        if (!SteamManager.Initialized)
        {
            return;
        }
        // Passing true clears achievements as well as stats, and the request that follows reloads
        // the current values.
        SteamUserStats.ResetAllStats(true);
        SteamUserStats.RequestCurrentStats();
    }

    public void UnlockAchivement(string id)
    {
        if (!SteamManager.Initialized)
        {
            return;
        }
        SteamUserStats.SetAchievement(id);
        SteamUserStats.StoreStats();
    }

    public void SetStat(string id, int value)
    {
        if (!SteamManager.Initialized)
        {
            return;
        }
        SteamUserStats.SetStat(id, value);
        SteamUserStats.StoreStats();
    }
}
