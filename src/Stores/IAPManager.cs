using UnityEngine;
using UnityEngine.Purchasing;

namespace Stores
{
    /// <summary>
    /// The store's listener: buys the crystal packs and the ad removal, and gives what was paid for.
    /// It must be in the scene before any purchase.
    /// </summary>
    public class IAPManager : MonoBehaviour, IStoreListener
    {
        public static IAPManager Instance;

        /// <summary>
        /// The products on sale, with the crystals each pack gives; 0 marks the ad removal.
        /// </summary>
        private static readonly string[] Prodotti = { "cristalli_mezzo_euro", "cristalli_1_euro", "cristalli_2_euro", "cristalli_5_euro", "cristalli_10_euro", "no_ads" };
        private static readonly int[] Cristalli = { 100, 250, 600, 1600, 3500, 0 };

        void Start()
        {
            Instance = this;
            UnityPurchasing.Initialize(this);
        }

        void Update()
        {

        }

        public void BuyMezzoEuro() { UnityPurchasing.InitiatePurchase(Prodotti[0]); }
        public void Buy1Euro() { UnityPurchasing.InitiatePurchase(Prodotti[1]); }
        public void Buy2Euro() { UnityPurchasing.InitiatePurchase(Prodotti[2]); }
        public void Buy5Euro() { UnityPurchasing.InitiatePurchase(Prodotti[3]); }
        public void Buy10Euro() { UnityPurchasing.InitiatePurchase(Prodotti[4]); }
        public void BuyNoAds() { UnityPurchasing.InitiatePurchase(Prodotti[5]); }

        public void ProcessPurchase(string productId)
        {
            GestisciGame Gioco = GameObject.Find("GestisciGioco").GetComponent<GestisciGame>();
            int Quanti = Cristalli[System.Array.IndexOf(Prodotti, productId)];
            if (Quanti == 0)
            {
                PlayerPrefs.SetInt("Noads", 1);
            }
            else
            {
                Gioco.AggiungiCristal(Quanti);
            }
            Gioco.CreaVisualConfermaAcquisto(Quanti);
        }

        public void OnPurchaseFailed(string productId, string reason)
        {
            Debug.Log("Acquisto fallito: " + productId + " " + reason);
            GameObject.Find("CanvasInformative/Text").GetComponent<GestisciInformativa>().InserisciTesto("Purchase failed");
        }
    }
}
