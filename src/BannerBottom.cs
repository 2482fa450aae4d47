/*
 * Creates a smart banner at the bottom of the screen. Each frame it shows or hides the banner from
 * the reklamDurumu flag, and only the first instance is kept across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

using GoogleMobileAds.Api;

public class BannerBottom : MonoBehaviour
{
    public string ID;

    [HideInInspector] public bool reklamDurumu;

    BannerView reklamObjesi;

    public void Start()
    {
        // The ad is requested once here; Show and Hide later only toggle its visibility.
        reklamObjesi = new BannerView(ID, AdSize.SmartBanner, AdPosition.Bottom);

        AdRequest istek = new AdRequest.Builder().Build();
        reklamObjesi.LoadAd(istek);
    }

    void Update()
    {
        Reklam();
        DontDestroyBanner();
    }

    void Reklam()
    {
        if (reklamDurumu)
        {
            reklamObjesi.Show();
        }

        else
        {
            reklamObjesi.Hide();
        }
    }
    /// <summary>
    /// Shared by all copies: the first to run Update claims it, and any later copy destroys its own
    /// GameObject.
    /// </summary>
    private static BannerBottom Obje = null;

    void DontDestroyBanner()
    {
        if (Obje == null)
        {
            Obje = this;
            DontDestroyOnLoad(this);
        }

        else if (this != Obje)
        {
            reklamObjesi.Destroy();
            Destroy(gameObject);
        }
    }
}
