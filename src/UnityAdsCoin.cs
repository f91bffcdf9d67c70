/*
 * A rewarded-ad button. Update enables it only while Unity Ads is initialized and its placement is
 * ready, and shows the Avable overlay whenever it is not. ShowAd shows the ad with
 * HandleShowResult as its callback, then calls Inizializza on the UnityAdsInitializer of
 * GestisciGioco. The callback grants coins, crystals and a lives-timer reset through GestisciGame,
 * with a bonus tied to the MultyAds preference.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class UnityAdsCoin : MonoBehaviour
{
    [SerializeField]
    string placementId;
    private DateTime datastart;
    Button _button;

    void Start()
    {
        placementId = "unityWhatIsWrongWithYou";
        _button = GetComponent<Button>();
        if (_button)
        {
            _button.interactable = false;
            _button.onClick.AddListener(ShowAd);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Without a Button, the overlay text is set and the method returns before any readiness
        // check.
        if (_button == null)
        {
            GameObject.Find("CanvasInformative/CanvasAds/AdsLife/Avable").GetComponent<Text>().text = "fatal error";
        }
        if (_button == null)
            return;
        _button.interactable = Advertisement.isInitialized && Advertisement.IsReady(placementId);
        if (_button.interactable)
        {
            // Alpha 0 hides the overlay while the ad can be shown, and alpha 1 shows it otherwise.
            GameObject.Find("CanvasInformative/CanvasAds/AdsLife/Avable").GetComponent<CanvasGroup>().alpha = 0;

        }
        else
        {
            GameObject.Find("CanvasInformative/CanvasAds/AdsLife/Avable").GetComponent<CanvasGroup>().alpha = 1;
        }
    }

    public void ShowAd()
    {
        ShowOptions option = new ShowOptions();
        option.resultCallback = HandleShowResult;
        Advertisement.Show(placementId, option);
        GameObject.Find("GestisciGioco").GetComponent<UnityAdsInitializer>().Inizializza();
    }

    void HandleShowResult(ShowResult result)
    {
        // This message is written before the result is inspected, for every outcome.
        Debug.Log("The ad was successfully shown.");
        GameObject instanzacristal = GameObject.Find("GestisciGioco");
        switch (result)
        {
            case ShowResult.Finished:
                
                instanzacristal.GetComponent<GestisciGame>().AggiungiCristal(400);
                // A MultyAds value of 2 adds four coin calls and is then set to 1, so the bonus is
                // used once: a finished ad gives 400 crystals plus 10 AggiungiMoneta calls with
                // the bonus, or 6 without it.
                if (PlayerPrefs.GetInt("MultyAds") == 2)
                {
                    instanzacristal.GetComponent<GestisciGame>().AggiungiMoneta();
                    instanzacristal.GetComponent<GestisciGame>().AggiungiMoneta();
                    instanzacristal.GetComponent<GestisciGame>().AggiungiMoneta();
                    instanzacristal.GetComponent<GestisciGame>().AggiungiMoneta();
                    PlayerPrefs.SetInt("MultyAds", 1);
                        
                }
                instanzacristal.GetComponent<GestisciGame>().AggiungiMoneta();
                instanzacristal.GetComponent<GestisciGame>().AggiungiMoneta();
                instanzacristal.GetComponent<GestisciGame>().AggiungiMoneta();
                instanzacristal.GetComponent<GestisciGame>().AggiungiMoneta();
                instanzacristal.GetComponent<GestisciGame>().AggiungiMoneta();
                instanzacristal.GetComponent<GestisciGame>().AggiungiMoneta();
                instanzacristal.GetComponent<GestisciGame>().ReSettaCronometroVite();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                // A skipped ad grants no crystals: it gives 8 AggiungiMoneta calls with the
                // MultyAds bonus or 6 without it, and it still resets the lives timer.
                if (PlayerPrefs.GetInt("MultyAds") == 2)
                {
                    instanzacristal.GetComponent<GestisciGame>().AggiungiMoneta();
                    instanzacristal.GetComponent<GestisciGame>().AggiungiMoneta();
                    PlayerPrefs.SetInt("MultyAds", 1);
                }
                instanzacristal.GetComponent<GestisciGame>().AggiungiMoneta();
                instanzacristal.GetComponent<GestisciGame>().AggiungiMoneta();
                instanzacristal.GetComponent<GestisciGame>().AggiungiMoneta();
                instanzacristal.GetComponent<GestisciGame>().AggiungiMoneta();
                instanzacristal.GetComponent<GestisciGame>().AggiungiMoneta();
                instanzacristal.GetComponent<GestisciGame>().AggiungiMoneta();
                instanzacristal.GetComponent<GestisciGame>().ReSettaCronometroVite();
                break;
            // A failed show only logs an error and grants nothing.
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
