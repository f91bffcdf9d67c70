using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Interstitial ads between runs: ExtRichiediInterstitial loads one, ExtShowInterstitial shows it
/// when loaded and records in "VisualizzatoAds" whether it was shown, then loads the next.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    private InterstitialAd interstitial;

    void Start()
    {

    }

    void Update()
    {

    }

    public void ExtRichiediInterstitial()
    {
        interstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void ExtShowInterstitial()
    {
        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
            PlayerPrefs.SetInt("VisualizzatoAds", 1);
        }
        else
        {
            PlayerPrefs.SetInt("VisualizzatoAds", 0);
        }
        ExtRichiediInterstitial();
    }
}
