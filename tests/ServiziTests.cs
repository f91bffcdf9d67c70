/*
 * Checks the daily gift, the daily mission, rewarded ads, in-app purchases and credits. Ad
 * outcomes are fixed beforehand through Advertisement.prossimoRisultato, so each ad button press
 * yields a known result. A purchase made without UnityPurchasing.pagaIlProssimo set fails. Oggi
 * builds the day/month/year string that the gift date is stored in.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

public class ServiziTests
{
    private static string Oggi() { return System.DateTime.Now.Day + "/" + System.DateTime.Now.Month + "/" + System.DateTime.Now.Year; }

    [Fact]
    public void J8_IlRegaloGiornalieroSiPrendeUnaVoltaAlGiorno()
    {
        // The setup stores a past gift date so the gift canvas appears. It runs twice to check
        // both languages before the gift is claimed.
        System.Action ieri = () => { Prova.Giocatore(cristalli: 20); PlayerPrefs.SetString("DataCristalliGiornalieri", "1/1/2000"); };
        Prova.Avvia(preferenze: ieri, lingua: SystemLanguage.Italian);
        Assert.Equal("Ecco a te 30 Cristalli per l'accesso giornaliero", Prova.Testo("CanvasRegalo/Testo"));
        Prova.Avvia(preferenze: ieri);
        Assert.Equal("For you 30 Crystal for daily access!", Prova.Testo("CanvasRegalo/Testo"));
        // Claiming adds 30 to the seeded 20 and stamps today's date, so reloading the game scene
        // shows no gift.
        Prova.Esegui("click CanvasRegalo/Prendi");
        Assert.Equal(50, PlayerPrefs.GetInt("Cristal"));
        Assert.Equal(Oggi(), PlayerPrefs.GetString("DataCristalliGiornalieri"));
        Assert.Null(Prova.O("CanvasRegalo"));
        Prova.Esegui("load Gioco");
        Assert.Null(Prova.O("CanvasRegalo"));
    }

    [Fact]
    public void J9_LaMissioneDelGiornoSiMostraEAFinePartitaPagaUnaVolta()
    {
        Prova.Avvia(preferenze: () =>
    {
            Prova.Giocatore(cristalli: 20);
            // Mission 3 is seeded with four consecutive games, so one more run completes it.
            PlayerPrefs.SetInt("ObbiettivoGiornaliero", 3);
            PlayerPrefs.SetInt("MissionNumPartiteConsecutive", 4);
            PlayerPrefs.SetInt("LivelloPrecedente", 5);
        });
        Prova.Esegui("click CanvasStart/Missione");
        Prova.Aspetta(0.05f);
        Assert.Equal("Play 5 times", Prova.Testo("CanvasDailyMission(Clone)/NomeMissione"));
        Assert.Equal("Daily mission", Prova.Testo("CanvasDailyMission(Clone)/Fisso"));
        Prova.Esegui("call CanvasDailyMission(Clone) DistruggiQuesto RichiamaDistruggi");
        Prova.Partita();
        // One run ended by a stop 10 off pays 30 (20 to 50). A second run pays nothing, and the
        // mission panel then reads completed.
        Prova.Ferma(10);
        Assert.Equal("Play 5 times", Prova.Testo("CanvasCompleteDailyMission(Clone)/NomeMissione"));
        Assert.Equal(50, PlayerPrefs.GetInt("Cristal"));
        Prova.Esegui("click CanvasGameOver/Riprova");
        Prova.Partita();
        Prova.Ferma(10);
        Assert.Equal(50, PlayerPrefs.GetInt("Cristal"));
        Prova.Esegui("click CanvasGameOver/Riprova");
        Prova.Esegui("click CanvasStart/Missione");
        Prova.Aspetta(0.05f);
        Assert.Equal("Daily mission\nCompleted", Prova.Testo("CanvasDailyMission(Clone)/Fisso"));
    }

    /// <summary>
    /// Guarda sets the outcome the next ad will report, then clicks that ad button.
    /// </summary>
    private static void Guarda(string bottone, ShowResult risultato)
    {
        Advertisement.prossimoRisultato = risultato;
        Prova.Esegui("click CanvasInformative/CanvasAds/" + bottone);
    }

    /// <summary>
    /// ApriPubblicita seeds lives, zero crystals, a ticket, a gift date two minutes ahead and the
    /// MultyAds factor. It then calls Entrato twice, after which the ads panel is open.
    /// </summary>
    private static void ApriPubblicita(int vite, int raddoppio)
    {
        Prova.Avvia(preferenze: () => { Prova.Giocatore(vite: vite, cristalli: 0); PlayerPrefs.SetInt("TicketTempo", 1);
            PlayerPrefs.SetString("Data", System.DateTime.Now.AddMinutes(2).ToString()); PlayerPrefs.SetInt("MultyAds", raddoppio); });
        Prova.Esegui("call Main Camera/PowerUp GestisciPowerUp Entrato");
        Prova.Esegui("call Main Camera/PowerUp GestisciPowerUp Entrato");
        Prova.Aspetta(0.05f);
    }

    [Fact]
    public void J13_LePubblicitaPaganoCioCheDiconoIlDoppioDopoDoubleAdsENullaSeFalliscono()
    {
        // With factor 1, a finished life ad pays 6 lives (2 to 8) plus 400 crystals and uses up
        // the ticket. A skipped one pays another 6, and failed ads pay nothing.
        ApriPubblicita(2, 1);
        Assert.Equal("Skip = 2\nNOT SKIP = 200", Prova.Testo("CanvasInformative/CanvasAds/AdsLife/Proprieta/Descrizione"));
        Guarda("AdsLife", ShowResult.Finished);
        Assert.Equal(8, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(400, PlayerPrefs.GetInt("Cristal"));
        Assert.Equal(0, PlayerPrefs.GetInt("TicketTempo"));
        Guarda("AdsLife", ShowResult.Skipped);
        Assert.Equal(14, PlayerPrefs.GetInt("Coin"));
        Guarda("AdsLife", ShowResult.Failed);
        Guarda("AdsCristal", ShowResult.Failed);
        Assert.Equal(14, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(400, PlayerPrefs.GetInt("Cristal"));
        // For the crystal ad, finished adds 150 and skipped adds 400. AdsVideo must accept a
        // click, and the skipped special ad adds 2.
        Guarda("AdsCristal", ShowResult.Finished);
        Assert.Equal(550, PlayerPrefs.GetInt("Cristal"));
        Guarda("AdsCristal", ShowResult.Skipped);
        Assert.Equal(950, PlayerPrefs.GetInt("Cristal"));
        Assert.True(Host.Clicca("CanvasInformative/CanvasAds/AdsVideo"));
        Guarda("AdsSpecial", ShowResult.Skipped);
        Assert.Equal(952, PlayerPrefs.GetInt("Cristal"));

        // Factor 2 changes the label, shows the double icon and raises the finished payout to 10
        // lives (2 to 12). It then resets MultyAds to 1 and hides the icon.
        ApriPubblicita(2, 2);
        Assert.Equal("Skip = 4\nNOT SKIP = 200", Prova.Testo("CanvasInformative/CanvasAds/AdsLife/Proprieta/Descrizione"));
        Assert.Equal(1, Prova.Alfa("CanvasStart/Button/DoubleLifeIcon"));
        Guarda("AdsLife", ShowResult.Finished);
        Assert.Equal(12, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(1, PlayerPrefs.GetInt("MultyAds"));
        Assert.Equal(0, Prova.Alfa("CanvasStart/Button/DoubleLifeIcon"));

        ApriPubblicita(2, 2);
        // The finished special ad under factor 2 gives 8 lives and 200 crystals, and the coin
        // label shows 10 after a frame.
        Guarda("AdsSpecial", ShowResult.Finished);
        Assert.Equal(10, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(200, PlayerPrefs.GetInt("Cristal"));
        Prova.Aspetta(0.05f);
        Assert.Equal("10", Prova.Testo("CanvasPlay/Coin/Value"));
        Assert.Empty(Motore.Errori);
    }

    [Fact]
    public void J14_SenzaPagamentoNonArrivaNullaPagandoArrivanoICristalliEViaLaPubblicita()
    {
        Prova.Avvia(preferenze: () => Prova.Giocatore(cristalli: 20));
        // Without the pay flag, the purchase fails and nothing changes. Once the flag is set, 250
        // crystals arrive (20 to 270) and a confirmation opens. The flag is set again before the
        // remove-ads purchase, which stores Noads 1 and removes its button.
        Prova.Esegui("call GestisciGioco GestisciObbiettiviGiornalieri ApriMenuCompraCristalli");
        Prova.Esegui("call CanvasAcquistaCristalli(Clone) GestisciIAPManager PremiBottone1Euro");
        Assert.Equal("Purchase failed", Prova.Testo("CanvasInformative/Text"));
        Assert.Equal(20, PlayerPrefs.GetInt("Cristal"));
        Assert.Null(Prova.O("CanvasConfermaAcquisto(Clone)"));
        UnityPurchasing.pagaIlProssimo = true;
        Prova.Esegui("call CanvasAcquistaCristalli(Clone) GestisciIAPManager PremiBottone1Euro");
        Assert.Equal(270, PlayerPrefs.GetInt("Cristal"));
        Assert.Equal("You have bought 250 crystal", Prova.Testo("CanvasConfermaAcquisto(Clone)/Pannello/Testo"));
        Prova.Esegui("call CanvasConfermaAcquisto(Clone) DistruggiQuesto RichiamaDistruggi");
        Assert.Null(Prova.O("CanvasConfermaAcquisto(Clone)"));
        Assert.NotNull(Prova.O("CanvasAcquistaCristalli(Clone)/BottoneRemoveAds"));
        UnityPurchasing.pagaIlProssimo = true;
        Prova.Esegui("call CanvasAcquistaCristalli(Clone) GestisciIAPManager PremiBottoneNoAds");
        Assert.Equal(1, PlayerPrefs.GetInt("Noads"));
        Assert.Equal("Ads removed", Prova.Testo("CanvasConfermaAcquisto(Clone)/Pannello/Testo"));
        Assert.Null(Prova.O("CanvasAcquistaCristalli(Clone)/BottoneRemoveAds"));
    }

    [Fact]
    public void J15_ICreditiSiApronoESiChiudono()
    {
        Prova.Avvia(preferenze: () => Prova.Giocatore());
        // Credits open from the menu button and close through DestroyThis.
        Prova.Esegui("click CanvasInformative/Canvas/Credits");
        Assert.NotNull(Prova.O("CanvasCredits(Clone)"));
        Prova.Esegui("call CanvasCredits(Clone) GestisciCredits DestroyThis");
        Assert.Null(Prova.O("CanvasCredits(Clone)"));
    }
}
