// Stand-in for the ad service: setting it up only says so in the player's log.
using UnityEngine;

public static class ADSMAN
{
    public static void adsmaninit() => Debug.Log("ADSMAN: ad service set up");
}
