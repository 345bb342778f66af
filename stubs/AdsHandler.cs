// Stand-in for the ad services (Chartboost, AdMob): no ad is shown; it only logs that one was asked for.
using UnityEngine;

public class AdsHandler
{
    public static AdsHandler Instance = new AdsHandler();

    public void ShowChartboost()
    {
        Debug.Log("ad asked for: Chartboost interstitial");
    }

    public void ShowAdmobInterstitial()
    {
        Debug.Log("ad asked for: AdMob interstitial");
    }

    public void InitializeAdmobBanner()
    {
        Debug.Log("ad asked for: AdMob banner");
    }
}
