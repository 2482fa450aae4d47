/*
 * Asks for the interstitial video ad, from the pause button and the level menu's Garage button.
 */
public static class AndroidModel
{
    public static void AdShowVideoAd()
    {
        Interstitial.showAd = true;
    }
}
