/*
 * Shows the interstitial ad from the ads object, beside BannerTop, BannerBottom and Showing. It
 * loads one at start; when showAd is set and the ad has loaded, it shows it, clears showAd and
 * loads the next.
 */
using UnityEngine;

using GoogleMobileAds.Api;

public class Interstitial : MonoBehaviour
{
    public string ID;

    public static bool showAd;

    InterstitialAd reklamObjesi;

    public void Start()
    {
        reklamObjesi = new InterstitialAd(ID);
        YeniReklamAl();
    }

    void Update()
    {
        if (showAd && reklamObjesi.IsLoaded())
        {
            reklamObjesi.Show();
            showAd = false;
            YeniReklamAl();
        }
    }

    void YeniReklamAl()
    {
        AdRequest istek = new AdRequest.Builder().Build();
        reklamObjesi.LoadAd(istek);
    }
}
