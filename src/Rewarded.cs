/*
 * Offers rewarded video ads that pay in-game money, at most five a day. Start loads today's count,
 * initializes the SDK, requests a first ad and hooks the shared ad instance so that closing
 * reloads and rewarding pays. Buttons call QueryObjects to show the accept or limit panel, then
 * ReklamGoster to play the ad or explain why it can't.
 */
using UnityEngine;
using System;

using GoogleMobileAds.Api;

public class Rewarded : MonoBehaviour
{
    public string ApplicationID;
    public string AdID;

    public GameObject QueryWin;
    public GameObject QueryLimit;
    public GameObject QueryAccept;
    public GameObject QueryGoogle;
    public GameObject QueryInternet;

    /// <summary>
    /// Rewards granted today, mirrored from the "Limit" PlayerPref; at 5 or more, QueryObjects
    /// shows the limit panel.
    /// </summary>
    int Limit;
    int AdmobMoney;

    bool Internet;

    void Start()
    {

        Limit = PlayerPrefs.GetInt("Limit");

        MobileAds.Initialize(ApplicationID);

        YeniReklamAl(null, null);

        RewardBasedVideoAd reklam = RewardBasedVideoAd.Instance;

        // Removing the handler before adding it keeps it from being attached twice to the shared
        // instance if Start runs again.
        reklam.OnAdClosed -= new EventHandler<EventArgs>(YeniReklamAl);
        reklam.OnAdClosed += new EventHandler<EventArgs>(YeniReklamAl);

        reklam.OnAdRewarded -= new EventHandler<Reward>(OyuncuyuOdullendir);
        reklam.OnAdRewarded += new EventHandler<Reward>(OyuncuyuOdullendir);
    }

    void OnDestroy()
    {
        RewardBasedVideoAd.Instance.OnAdClosed -= YeniReklamAl;
        RewardBasedVideoAd.Instance.OnAdRewarded -= OyuncuyuOdullendir;
    }

    void Update()
    {

        // Only the day of the month is compared. For example, a stored 14 and today 15 resets
        // Limit to 0; a missing key reads 0, which matches no day, so the first run resets too.
        if (PlayerPrefs.GetInt("Today") != System.DateTime.Today.Day)
        {
                      
            PlayerPrefs.SetInt("Limit", 0);

            PlayerPrefs.SetInt("Today", System.DateTime.Today.Day);

            Limit = PlayerPrefs.GetInt("Limit");
        }

        IsthereInternet();

    }

    public void ReklamGoster()
    {
        if (Internet)
        {
            // If no ad has loaded yet, the Google panel is shown instead of the ad.
            if (RewardBasedVideoAd.Instance.IsLoaded())
            {
                RewardBasedVideoAd.Instance.Show();
            }

            else
            {
                QueryWin.SetActive(false);
                QueryLimit.SetActive(false);
                QueryAccept.SetActive(false);
                QueryGoogle.SetActive(true);
                QueryInternet.SetActive(false);
            }
        }
        else
        {
            QueryWin.SetActive(false);
            QueryLimit.SetActive(false);
            QueryAccept.SetActive(false);
            QueryGoogle.SetActive(false);
            QueryInternet.SetActive(true);
        }

    }

    public void QueryObjects()
    {
        if (Limit < 5)
        {
            QueryWin.SetActive(false);
            QueryLimit.SetActive(false);
            QueryAccept.SetActive(true);
            QueryGoogle.SetActive(false);
            QueryInternet.SetActive(false);
        }

        else if (Limit >= 5)
        {
            QueryWin.SetActive(false);
            QueryLimit.SetActive(true);
            QueryAccept.SetActive(false);
            QueryGoogle.SetActive(false);
            QueryInternet.SetActive(false);
        }
    }

    public void YeniReklamAl(object sender, EventArgs args)
    {
        RewardBasedVideoAd reklam = RewardBasedVideoAd.Instance;
        AdRequest istek = new AdRequest.Builder().Build();
        reklam.LoadAd(istek, AdID);
    }

    void OyuncuyuOdullendir(System.Object sender, Reward odul)
    {
        AdmobMoney += (int)odul.Amount;
        // Adds a fixed 1000 to "Money" whatever amount the reward reports; that amount goes into
        // AdmobMoney.
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 1000);
        // Saved at once and reloaded into Limit, so the next QueryObjects call sees the new count.
        PlayerPrefs.SetInt("Limit", PlayerPrefs.GetInt("Limit") + 1);
        Limit = PlayerPrefs.GetInt("Limit");
        QueryWin.SetActive(true);

    }

    void IsthereInternet()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Internet = false;
        }
        else
        {
            Internet = true;
        }
    }
}
