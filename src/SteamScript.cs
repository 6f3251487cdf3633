/*
 * When the Steam manager reports that it is initialized at startup, this logs the current user's
 * Steam persona name to the console.
 */
using UnityEngine;
using Steamworks;
public class SteamScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if (SteamManager.Initialized)
        {
            Debug.Log(SteamFriends.GetPersonaName());
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
