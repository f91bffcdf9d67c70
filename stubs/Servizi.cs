// Stand-ins for the services the game talks to, none of which can be reached here: Unity Ads
// (UnityEngine.Advertisements), Unity Analytics (UnityEngine.Analytics), the Facebook SDK (Facebook.Unity),
// Google Mobile Ads' interstitials (GoogleMobileAds.Api) and the app store's billing (UnityEngine.Purchasing).
// Each only prints what it does. No ad is really shown and no payment is ever taken.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }
        /// <summary>The result the next shown ad answers with; only a test sets another one, for its own call.</summary>
        internal static ShowResult? prossimoRisultato;

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
            Console.WriteLine("Ads: initialized " + gameId);
        }
        public static bool IsReady(string placementId) { return isInitialized; }
        public static void Show(string placementId) { Show(placementId, null); }
        public static void Show(string placementId, ShowOptions opzioni)
        {
            ShowResult risultato = prossimoRisultato ?? ShowResult.Finished;
            prossimoRisultato = null;
            Console.WriteLine("Ads: shown " + placementId + " -> " + risultato);
            opzioni?.resultCallback?.Invoke(risultato);
        }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string nome, IDictionary<string, object> dati)
        {
            Console.WriteLine("Analytics: " + nome + " " + string.Join(", ", dati.Select(d => d.Key + "=" + d.Value)));
        }
    }
}

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized { get; private set; }
        public static void Init() { IsInitialized = true; }
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize { }

    public class CustomNativeTemplateAd { }

    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool caricato;
        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest richiesta) { caricato = true; Console.WriteLine("Interstitial: loaded " + adUnitId); }
        public bool IsLoaded() { return caricato; }
        public void Show()
        {
            if (!caricato) return;
            caricato = false;
            Console.WriteLine("Interstitial: shown " + adUnitId);
        }
    }
}

namespace UnityEngine.Purchasing
{
    public interface IStoreListener
    {
        void ProcessPurchase(string productId);
        void OnPurchaseFailed(string productId, string reason);
    }

    /// <summary>The store answers unpaid: every purchase fails, unless a test's own call lets the next one pay.</summary>
    public static class UnityPurchasing
    {
        private static IStoreListener ascoltatore;
        internal static bool pagaIlProssimo;

        public static void Initialize(IStoreListener listener) { ascoltatore = listener; }

        public static void InitiatePurchase(string productId)
        {
            bool pagato = pagaIlProssimo;
            pagaIlProssimo = false;
            Console.WriteLine("Store: purchase " + productId + (pagato ? " paid" : " not paid"));
            if (pagato) ascoltatore.ProcessPurchase(productId);
            else ascoltatore.OnPurchaseFailed(productId, "unpaid");
        }
    }
}
