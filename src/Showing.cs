/*
 * Runs the in-level fuel break and decides when the two banners show. Find looks up tagged scene
 * objects again after scene changes. BannerShowAds sets the BannerTop and BannerBottom flags from
 * the open screens. InterstitialShowads counts Second down per frame, shows a warning while Saniye
 * runs out, then slows time behind an ad panel, and finally raises Interstitial.showAd and shows
 * Exit. Close, on the Exit button, restores everything. BannerTop and BannerBottom must sit on
 * this GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class Showing : MonoBehaviour {

		private Image Fueling;

		private GameObject Loading;

		private GameObject Levels;

		private GameObject Paused;
	
		private GameObject Canvas;

		public Text Loadings;

		public Text FuelingOver;

		public GameObject Exit;

		public GameObject Advertisement;

		public int Min;

		public int Max;
	
		/// <summary>
		/// Counts in frames, not seconds: it falls 0.02 per unpaused frame and is re-rolled from
		/// Min and Max.
		/// </summary>
		public float Second;

		/// <summary>
		/// Warning countdown; it falls only while Second is between 5 and 10 and is shown while
		/// between 0 and 5.
		/// </summary>
		private float Saniye = 5f;

		private bool Internet;

		void Awake () {

				Find ();
		}

		void Update () {

				Find ();

				BannerShowAds ();

				InterstitialShowads ();

				IsthereInternet ();
		}

		void Find()
		{

                // Each reference is searched only while null, so lookups repeat after a scene load
                // destroys the old objects.
                if (Application.loadedLevelName == "Garage")
                {
                    if (Levels == null)
                    {
                        Levels = GameObject.FindGameObjectWithTag("Levels");
                    }
                }

                else if (Application.loadedLevelName != "Garage" && Application.loadedLevelName != "Start")
                {
                    if (Fueling == null)
                    {
                        Fueling = GameObject.FindGameObjectWithTag("Fueling").GetComponent<Image>();
                    }

                    if (Canvas == null)
                    {
                        Canvas = GameObject.FindGameObjectWithTag("Canvas");
                    }

                    if (Paused == null)
                    {
                        Paused = GameObject.FindGameObjectWithTag("Paused");
                    }
                }

                if (Loading == null)
                {
                    Loading = GameObject.FindGameObjectWithTag("Loading");
                }
            
		}


		void BannerShowAds () {

				// With no connectivity, the flags keep whatever values they last had.
				if (Internet)
				{
						if (Levels != null)
						{
								if (Levels.activeSelf && Application.loadedLevelName == "Garage" )
								{
										gameObject.GetComponent<BannerTop>().reklamDurumu = true;
										gameObject.GetComponent<BannerBottom>().reklamDurumu = true;
								}

								else
								{
										gameObject.GetComponent<BannerTop>().reklamDurumu = false;
										gameObject.GetComponent<BannerBottom>().reklamDurumu = false;
								}
						}

						else if (Loading.activeSelf && !Paused.activeSelf)
						{
								gameObject.GetComponent<BannerTop>().reklamDurumu = true;
								gameObject.GetComponent<BannerBottom>().reklamDurumu = true;
						}

						else if (!Loading.activeSelf && Paused.activeSelf)
						{
                                gameObject.GetComponent<BannerTop>().reklamDurumu = true;
                                gameObject.GetComponent<BannerBottom>().reklamDurumu = true;
						}

						else
						{
								gameObject.GetComponent<BannerTop>().reklamDurumu = false;
								gameObject.GetComponent<BannerBottom>().reklamDurumu = false;
						}
				}
		}

        void InterstitialShowads()
        {
            // The Garage and Start scenes have no break, so the warning and ad panel stay hidden
            // there.
            if (Application.loadedLevelName != "Garage" && Application.loadedLevelName != "Start" && Internet)
            {
                if (!Paused.activeSelf)
                {
                    if (!Exit.activeSelf)
                    {
                        Second -= 0.02f;
                        // Suppose Second is re-rolled to 10. It takes about 250 frames to reach 5,
                        // and over those frames Saniye falls from 5 to near 0, so the warning ends
                        // as the break begins.
                        if (Second > 5 && Second < 10f)
                        {
                            Saniye -= 0.02f;
                        }
                    }

                    if (Saniye > 0 && Saniye < 5)
                    {
                        FuelingOver.enabled = true;

                        FuelingOver.text = "Fuel is running out, please wait. " + Saniye.ToString("0");
                    }

                    if (Second > 1f && Second < 5f)
                    {
                        // A time scale of 0.01 almost freezes the game while this Update keeps
                        // running, so Second still counts through the break.
                        Time.timeScale = 0.01f;
                        AudioListener.pause = true;
                        Canvas.SetActive(false);
                        Advertisement.SetActive(true);

                        Loadings.text = "Getting Fuel, please wait. ";
                        // The custom format "%000" multiplies by 100 and places the percent sign
                        // first, so Second 3.5 shows as "%350".
                        Loadings.text += Second.ToString("%000");

                        gameObject.GetComponent<BannerTop>().reklamDurumu = true;
                        gameObject.GetComponent<BannerBottom>().reklamDurumu = true;
                    }

                    if (Second > 0 && Second < 1f)
                    {
                        gameObject.GetComponent<BannerTop>().reklamDurumu = false;
                        gameObject.GetComponent<BannerBottom>().reklamDurumu = false;

                        Interstitial.showAd = true;

                        // While Exit is visible Second stops falling, so no new break starts until
                        // Close hides it.
                        Exit.SetActive(true);

                        // Integer Random.Range excludes Max, so the next countdown starts between
                        // Min and Max−1.
                        Second = Random.Range(Min, Max);

                        Loadings.text = "Fuel was taken!";
                    }

                    // At 0.00032 per frame, a full gauge empties in 3125 frames.
                    Fueling.fillAmount -= 0.00032f;
                }

                // While loading, both timers keep resetting, so a break never starts during a
                // load.
                if (Loading.activeSelf)
                {
                    Second = Random.Range(Min, Max);

                    FuelingOver.enabled = false;

                    Saniye = 5;
                }
            }

            else
            {
                // Offline mid-break no ad can show, so the break ends as Exit would; Second stays,
                // and the break goes on when the connection is back. The Garage and Start have no
                // level Canvas, so there the panel is only hidden.
                if (Advertisement.activeSelf && Canvas != null)
                {
                    Close();
                }

                FuelingOver.enabled = false;
                Advertisement.SetActive(false);
            }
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

		/// <summary>
		/// Undoes every change the break made; Second was already re-rolled, so the next cycle
		/// starts from there.
		/// </summary>
		public void Close () {

				Saniye = 5;

				Time.timeScale = 1;

				Fueling.fillAmount = 1;

				FuelingOver.enabled = false;

				Exit.SetActive(false);

				AudioListener.pause = false;

				Canvas.SetActive(true);

				Advertisement.SetActive(false);
		}
}
