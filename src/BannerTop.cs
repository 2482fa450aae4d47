/*
 * Works like the bottom banner but is anchored at the top. It makes one request at start, sets
 * visibility from reklamDurumu every frame, and keeps a single instance across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

using GoogleMobileAds.Api;

public class BannerTop : MonoBehaviour
{
    public string ID;

    [HideInInspector] public bool reklamDurumu;

    public void Start()
    {
        reklamObjesi = new BannerView(ID, AdSize.SmartBanner, AdPosition.Top);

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

    BannerView reklamObjesi;

    /// <summary>
    /// The first instance to reach Update is stored here; later copies destroy their GameObject.
    /// </summary>
    private static BannerTop Obje = null;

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
