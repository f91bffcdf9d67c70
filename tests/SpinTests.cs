/*
 * Checks the mystery spin during a run: its cost, the hidden delay, the prize and timed effects,
 * the discount and the low-crystal path. Gira fixes Random's seed right before the click, so each
 * seed picks a known prize.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SpinTests
{
    private static void Gira(int seme, int cristalli = 50)
    {
        Prova.Avvia(preferenze: () => Prova.Giocatore(cristalli: cristalli));
        Prova.Partita();
        Random.InitState(seme);
        Prova.Esegui("click CanvasPlay/Spin");
    }

    [Fact]
    public void J5_LaSpinCostaDieciStaNascostaTreSecondiEMezzoEDaIlPremioMostrato()
    {
        // With seed 3, the spin takes 10 (50 to 40). The prize lands after about 3.5 s and takes 5
        // more, and the button returns about 3 s later.
        Gira(3);
        Assert.Equal(40, Prova.Gioco.Cristal);
        Prova.Aspetta(3.4f);
        Assert.Equal(0, Prova.Alfa("CanvasPlay/Spin"));
        Assert.Equal(40, Prova.Gioco.Cristal);
        Prova.Aspetta(0.2f);
        Assert.Equal(1, Prova.Quanti("10Gems(Clone)"));
        Assert.Equal("LOSS 5 CRYSTALS", Prova.Testo("CanvasInformative/Text"));
        Assert.Equal(35, Prova.Gioco.Cristal);
        Prova.Aspetta(3.1f);
        Assert.Equal(1, Prova.Alfa("CanvasPlay/Spin"));
        Assert.Equal(0, Prova.Quanti("10Gems(Clone)"));
        Assert.Empty(Motore.Errori);
    }

    [Fact]
    public void J5_UnPremioATempoDuraIlSuoNumeroDiMattonelle()
    {
        // Seed 10 halves the time scale for five tiles. After four stops one tile remains, and the
        // fifth stop restores a scale of 1.
        Gira(10);
        Prova.Aspetta(3.6f);
        Assert.Equal("SLOW TIME", Prova.Testo("CanvasInformative/Text"));
        Assert.Equal(0.5f, Time.timeScale);
        for (int i = 0; i < 4; i++) Prova.Ferma(0);
        Assert.Equal("1 Blocs left", Prova.Testo("CanvasInformative/Text"));
        Assert.Equal(0.5f, Time.timeScale);
        Prova.Ferma(0);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1, Prova.Alfa("CanvasPlay/Spin"));
    }

    [Fact]
    public void J5_IlSaldoAbbassaIlPrezzoDellaSpinSuccessiva()
    {
        // With seed 6, the button then offers the next spin for 5, and clicking it leaves 35.
        Gira(6);
        Prova.Aspetta(6.7f);
        Assert.Equal("5 Crystal\nMistery Spin", Prova.Testo("CanvasPlay/Spin/Desc"));
        Prova.Esegui("click CanvasPlay/Spin");
        Assert.Equal(35, Prova.Gioco.Cristal);
    }

    [Fact]
    public void J5_ConPochiCristalliIlPulsanteDiventaRossoEPoiApreLaPubblicita()
    {
        // With only 5 crystals, the first click turns the button red and shows a warning. The
        // second click opens the ads panel and resets the colour to white.
        Gira(1, cristalli: 5);
        Assert.Equal(Color.red, Prova.O("CanvasPlay/Spin").GetComponent<Image>().color);
        Assert.Equal("No enough Crystal, press again to get more", Prova.Testo("CanvasInformative/Text"));
        Assert.Equal(5, Prova.Gioco.Cristal);
        Assert.Equal(0, Prova.Alfa("CanvasInformative/CanvasAds"));
        Prova.Esegui("click CanvasPlay/Spin");
        Assert.Equal(1, Prova.Alfa("CanvasInformative/CanvasAds"));
        Assert.Equal(Color.white, Prova.O("CanvasPlay/Spin").GetComponent<Image>().color);
    }
}
