// The ads object: the banners, the fuel break (Showing) and its interstitial on one GameObject,
// with the Exit button, the ad panel and the texts that Showing uses as its own children, since it
// lives on from the Garage through the levels.
using UnityEngine;
using UnityEngine.UI;

public static class Ads
{
    public static GameObject Make()
    {
        var g = Build.Make("Ads", ui: true);
        g.Add<BannerTop>(b => b.ID = "top-banner-unit");
        g.Add<BannerBottom>(b => b.ID = "bottom-banner-unit");
        var showing = g.Add<Showing>(s => { s.Min = 20; s.Max = 40; s.Second = 20; });
        g.Add<Interstitial>(i => i.ID = "interstitial-unit");
        // Exit's button calls Showing.Close.
        showing.Exit = Build.Make("Exit", g.transform, active: false, ui: true);
        showing.Advertisement = Build.Make("Advertisement", g.transform, active: false, ui: true);
        showing.Loadings = Build.Label("Loadings", showing.Advertisement.transform);
        showing.FuelingOver = Build.Label("FuelingOver", g.transform);
        showing.FuelingOver.enabled = false;
        return g;
    }
}
