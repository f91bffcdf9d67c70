using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;

/*! @file AdFailedToLoadEventArgs.cs
    @brief Sottoclasse che gestisce il caricamento fallito del codice pubblicitario di google 
*/
namespace GoogleMobileAds.Api
{

    /*! Classe di google che riporta la descrizione del fallimento gestito sull'applicazione */
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Text describing why the ad failed to load.
        /// </summary>
        public string Message { get; set; }
    }
}
