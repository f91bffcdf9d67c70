/*
 * Handles readiness and the overlay the same way as the coin ad button, but for its own placement
 * and the AdsCristal overlay; its result callback grants crystals through GestisciGame.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class UnityAdsCristal : MonoBehaviour
{
    [SerializeField]
    string placementId;
    private DateTime datastart;
    Button _button;

    void Start()
    {
        placementId = "unityNothingWorks";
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
        // Without a Button, the overlay text is set and the update stops here.
        if (_button == null)
        {
            GameObject.Find("CanvasInformative/CanvasAds/AdsCristal/Avable").GetComponent<Text>().text = "fatal error";
        }
        if (_button == null)
            return;
        _button.interactable = Advertisement.isInitialized && Advertisement.IsReady(placementId);
        if (_button.interactable)
        {
            GameObject.Find("CanvasInformative/CanvasAds/AdsCristal/Avable").GetComponent<CanvasGroup>().alpha = 0;

        }
        else
        {
            GameObject.Find("CanvasInformative/CanvasAds/AdsCristal/Avable").GetComponent<CanvasGroup>().alpha = 1;
        }

    }
    public void ShowAd()
    {
        ShowOptions option = new ShowOptions();
        option.resultCallback = HandleShowResult;
        // After the show request, Inizializza on the UnityAdsInitializer of GestisciGioco calls
        // Advertisement.Initialize again.
        Advertisement.Show(placementId, option);
        GameObject.Find("GestisciGioco").GetComponent<UnityAdsInitializer>().Inizializza();
    }


    void HandleShowResult(ShowResult result)
    {
        Debug.Log("The ad was successfully shown.");
        GameObject instanza = GameObject.Find("GestisciGioco");
        switch (result)
        {
            case ShowResult.Finished:
                // A finished ad changes a MultyAds value of 2 to 1 with no extra reward, then adds
                // 150 crystals and resets the lives timer.
                if (PlayerPrefs.GetInt("MultyAds") == 2)
                {
                    PlayerPrefs.SetInt("MultyAds", 1);
                }
                instanza.GetComponent<GestisciGame>().AggiungiCristal(150);
                instanza.GetComponent<GestisciGame>().ReSettaCronometroVite();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                // A skipped ad adds 400 crystals, leaves MultyAds unchanged and does not reset the
                // lives timer.
                instanza.GetComponent<GestisciGame>().AggiungiCristal(400);

                break;
            // A failure only logs and grants no reward.
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
