// Plain stand-in for the ad mediation SDK: it shows no ad, and logs that one was asked for.
using UnityEngine;

public static class AdMediator
{
    public static void showInterstitial()
    {
        Debug.Log("AdMediator: interstitial asked for (no ad is shown)");
    }
}
