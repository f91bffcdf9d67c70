/*
 * Initializes Unity Ads on Start and whenever another component calls Inizializza; each call sets
 * testMode to false and passes the game id literal that was assigned last.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsInitializer : MonoBehaviour
{
    [SerializeField]
    bool testMode;
    [SerializeField]
    string androidGameId = "YOUR_UNITY_ADS_GAME_ID";
    [SerializeField]
    string iosGameId = "YOUR_UNITY_ADS_GAME_ID";

    void Start()
    {
        Inizializza();

    }
    public void Inizializza()
    {
        testMode = false;
        string gameId = "";
        gameId = androidGameId;
        gameId = "YOUR_UNITY_ADS_GAME_ID";
        Advertisement.Initialize(gameId, testMode);
    }
}
