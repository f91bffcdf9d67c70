/*
 * Drives the market scene by calling its handler methods by name. It checks that a purchase needs
 * two taps on the same item, that crystals drop in both the label and the prefs, and that bonus
 * codes and the double Escape return work. It also checks that the bought skin and sky reach the
 * game scene. Negozio seeds three lives and the given crystals, and Avviso reads the market
 * notice.
 */
using UnityEngine;
using Xunit;

public class NegozioTests
{
    private static void Negozio(int cristalli)
    {
        Prova.Avvia("Market", () => Prova.Giocatore(vite: 3, cristalli: cristalli));
    }

    private static string Avviso() { return Prova.Testo("CanvasPlay/Informativa"); }

    [Fact]
    public void J7_DoppioTocco_AcquistiCodiciEUscitaSalvano_PoiIlGiocoMostraSkinESfondo()
    {
        // The first tap only arms the purchase: the notice asks to confirm and 1000 stays. The
        // second tap spends 400, leaving 600 shown and saved.
        Negozio(1000);
        Prova.Esegui("call CanvasPlay GestisciCristalMarket AttivaGemTexture");
        Assert.Equal("Click again to confirm", Avviso());
        Assert.Equal("1000", Prova.Testo("CanvasPlay/Cristal/Value"));
        Prova.Esegui("call CanvasPlay GestisciCristalMarket AttivaGemTexture");
        Assert.Equal("Skin Unlocked", Avviso());
        Assert.Equal("600", Prova.Testo("CanvasPlay/Cristal/Value"));
        Assert.Equal(600, PlayerPrefs.GetInt("Cristal"));
        Assert.Equal("1;0;0", PlayerPrefs.GetString("SavedConfig"));
        Assert.Equal("Gem Skin", Prova.Testo("CanvasPlay/GemForCristal/Descrizione"));
        Assert.Equal(0, Prova.Alfa("CanvasPlay/GemForCristal/Img"));
        // Another two taps on the green sky bring 600 down to 200.
        Prova.Esegui("call CanvasPlay GestisciCristalMarket SkyBoxGreen");
        Prova.Esegui("call CanvasPlay GestisciCristalMarket SkyBoxGreen");
        Assert.Equal(4, PlayerPrefs.GetInt("ExtraSkyBox"));
        Assert.Equal(200, PlayerPrefs.GetInt("Cristal"));
        Prova.Esegui("call CanvasPlay GestisciCristalMarket CoinForCristal");
        // After 1.1 s the first tap no longer counts, so the next tap only arms again, and the
        // third then finds 200 too few.
        Prova.Aspetta(1.1f);
        Prova.Esegui("call CanvasPlay GestisciCristalMarket CoinForCristal");
        Assert.Equal("Click again to confirm", Avviso());
        Prova.Esegui("call CanvasPlay GestisciCristalMarket CoinForCristal");
        Assert.Equal("not enough crystal", Avviso());
        Prova.Esegui("call CanvasPlay GestisciCristalMarket AttivaGemTexture");
        Prova.Esegui("call CanvasPlay GestisciCristalMarket AttivaGemTexture");
        Assert.Equal("Skin Equipped", Avviso());

        // A valid code typed into the field raises crystals from 200 to 450 and coins from 3 to
        // 11. Repeating it or typing an unknown code pays nothing.
        Prova.Esegui("type CanvasPlay/Canvas/InputField/Text pixelharbor");
        Prova.Esegui("call CanvasPlay GestisciCristalMarket SpecialCodes");
        Assert.StartsWith("Exclusive for pixelharbor", Prova.Testo("CanvasPlay/Canvas/InformativaSpecial"));
        Assert.Equal(450, PlayerPrefs.GetInt("Cristal"));
        Assert.Equal(11, PlayerPrefs.GetInt("Coin"));
        Prova.Esegui("call CanvasPlay GestisciCristalMarket SpecialCodes");
        Assert.Equal("Code already used!", Prova.Testo("CanvasPlay/Canvas/InformativaSpecial"));
        Prova.Esegui("type CanvasPlay/Canvas/InputField/Text nessuno");
        Prova.Esegui("call CanvasPlay GestisciCristalMarket SpecialCodes");
        Assert.Equal("Invalid Bonus Code", Prova.Testo("CanvasPlay/Canvas/InformativaSpecial"));
        Assert.Equal(450, PlayerPrefs.GetInt("Cristal"));

        // Two Escape presses return to the game scene, and the crystal label needs a short wait
        // before it shows 450.
        Prova.Esegui("key Escape");
        Assert.Equal("Press again to return", Avviso());
        Prova.Esegui("key Escape");
        Assert.Equal("Gioco", Motore.ScenaAttiva);
        Assert.Equal("1;0;0", PlayerPrefs.GetString("SavedConfig"));
        Prova.Aspetta(0.05f);
        Assert.Equal("450", Prova.Testo("CanvasPlay/Cristal/Value"));
        Assert.Equal("Green", RenderSettings.skybox.name);
        // The run's tile uses the gem material, so the bought skin reaches gameplay.
        Prova.Partita();
        Assert.Equal("Gem (Instance)", Prova.O("MattonellaZ(Clone)").GetComponent<Renderer>().material.name);
        Assert.Empty(Motore.Errori);
    }

    [Fact]
    public void J7_UnaVoceNonSiCompraConUnSoloToccoDopoUnToccoSuUnAltra()
    {
        // Each pair taps one item and then another. The second tap must only arm its own item, so
        // 1000 stays unspent.
        string[][] coppie =
        {
            new[] { "SkyBoxNebula", "AttivaSoftTexture" },
            new[] { "AttivaNormalTexture", "SkyBoxPlanet" },
            new[] { "SkyBoxGreenPlanet", "SkyBoxRed" },
        };
        foreach (string[] coppia in coppie)
        {
            Negozio(1000);
            Prova.Esegui("call CanvasPlay GestisciCristalMarket " + coppia[0]);
            Prova.Esegui("call CanvasPlay GestisciCristalMarket " + coppia[1]);
            Assert.Equal("Click again to confirm", Avviso());
            Assert.Equal("1000", Prova.Testo("CanvasPlay/Cristal/Value"));
        }
    }
}
