/*
 * A rewarded-ad button like the coin and crystal ones, using the video placement and the
 * AdsSpecial overlay. After requesting the ad, ShowAd calls RichiamaGioco on the Scenes component
 * of CanvasStart/Plus. The result callback grants coins, crystals and a lives-timer reset through
 * GestisciGame.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class UnityAdsSpecial : MonoBehaviour
{
    [SerializeField]
    string placementId;
    private DateTime datastart;
    Button _button;

    void Start()
    {
        placementId = "video";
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
        // Without a Button, the overlay text is set and the method returns before interactable is
        // touched.
        if (_button == null)
        {
            GameObject.Find("CanvasInformative/CanvasAds/AdsSpecial/Avable").GetComponent<Text>().text = "fatal error";
        }
        if (_button == null)
            return;
        _button.interactable = Advertisement.isInitialized && Advertisement.IsReady(placementId);
        // Alpha 0 hides the overlay while the ad is ready, and alpha 1 shows it otherwise.
        if (_button.interactable)
        {
            GameObject.Find("CanvasInformative/CanvasAds/AdsSpecial/Avable").GetComponent<CanvasGroup>().alpha = 0;

        }
        else
        {
            GameObject.Find("CanvasInformative/CanvasAds/AdsSpecial/Avable").GetComponent<CanvasGroup>().alpha = 1;
        }
    }
    public void ShowAd()
    {
        ShowOptions option = new ShowOptions();
        option.resultCallback = HandleShowResult;
        Advertisement.Show(placementId, option);
        // RichiamaGioco is called from ShowAd itself, whatever the show result turns out to be.
        GameObject.Find("CanvasStart/Plus").GetComponent<Scenes>().RichiamaGioco();
    }

    void HandleShowResult(ShowResult result)
    {
        Debug.Log("The ad was successfully shown.");
        GameObject instanzacristal = GameObject.Find("GestisciGioco");
        switch (result)
        {
            case ShowResult.Finished:
                
                // A MultyAds value of 2 adds four coin calls and is reset to 1: a finished ad
                // gives 8 AggiungiMoneta calls with the bonus or 4 without it, plus a lives-timer
                // reset and 200 crystals.
                int combokills = PlayerPrefs.GetInt("MultyAds");
                if (combokills == 2)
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
                instanzacristal.GetComponent<GestisciGame>().ReSettaCronometroVite();
                instanzacristal.GetComponent<GestisciGame>().AggiungiCristal(200);
                break;
            case ShowResult.Skipped:
                // A skipped ad adds only 2 crystals and no coins.
                instanzacristal.GetComponent<GestisciGame>().AggiungiCristal(2);
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                // A failure only logs an error.
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
