/*
 * Checks progression and options in the start and game scenes: the experience bar, the unlock at
 * 30 experience, the audio, crazy-mode and tutorial toggles, the guided tutorial in two languages,
 * the delayed hint, the colour steps and timed menu effects. Each case seeds prefs before the
 * first scene loads and advances frames through Prova, so every assertion sees the state after
 * those frames.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OpzioniTests
{
    [Fact]
    public void J10_LaBarraMostraLivelloEProgresso_ATrentaEsperienzaSiSbloccaPlanetUnaVolta()
    {
        Prova.Avvia(preferenze: () =>
        {
            Prova.Giocatore();
            PlayerPrefs.SetInt("Experience", 25);
            PlayerPrefs.SetInt("ExperiencePrecedente", 20);
            PlayerPrefs.SetInt("LivelloPrecedente", 3);
        });
        Prova.Aspetta(1);
        Assert.Equal("Level  2", Prova.Testo("CanvasStart/Esperienza"));
        Slider barra = Prova.O("CanvasStart/Esperienza/Barra").GetComponent<Slider>();
        Assert.Equal(20, barra.maxValue);
        Assert.Equal(14, barra.value);
        Assert.Null(Prova.O("CanvasStart/Esperienza").GetComponent<GestisciExp>());

        Prova.Partita();
        // Five stops on centre and one 20 off raise experience from 25 to 30, crossing the
        // threshold that shows the unlock canvas once.
        for (int i = 0; i < 5; i++) Prova.Ferma(0);
        Prova.Ferma(20);
        Assert.Equal(30, PlayerPrefs.GetInt("Experience"));
        Assert.Equal(1, Prova.Quanti("CanvasUnlocked(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("ExtraSkyBoxPlanet"));
        Assert.Equal(2, PlayerPrefs.GetInt("ExtraSkyBox"));
        // ExtraSkyBox is reset while ExtraSkyBoxPlanet stays 1. A second run, ending on a stop 10
        // off, must then neither show the unlock again nor raise the counter.
        PlayerPrefs.SetInt("ExtraSkyBox", 0);
        Prova.Esegui("click CanvasGameOver/Riprova");
        Prova.Partita();
        Prova.Ferma(10);
        Assert.Equal(0, Prova.Quanti("CanvasUnlocked(Clone)"));
        Assert.Equal(0, PlayerPrefs.GetInt("ExtraSkyBox"));
    }

    [Fact]
    public void J11_SuonoModalitaPazzaETutorialSiAccendonoESpengono()
    {
        Prova.Avvia(preferenze: () => Prova.Giocatore());
        // Audio pref 1 means muted: the listener and the tower sound go off and stay off after
        // reloading the game scene, until a second click writes 0.
        Prova.Esegui("click CanvasInformative/Canvas/Audio");
        Assert.Equal(1, Prova.Alfa("CanvasInformative/Canvas/Audio/Abilitato"));
        Assert.False(Camera.main.GetComponent<AudioListener>().enabled);
        Assert.False(Prova.O("TowerBase").GetComponent<PlayMultySound>().abilitato);
        Assert.Equal(1, PlayerPrefs.GetInt("Audio"));
        Assert.Equal("Clic", Prova.O("CanvasInformative/Canvas").GetComponent<AudioSource>().clip.name);
        Prova.Esegui("load Gioco");
        Assert.False(Camera.main.GetComponent<AudioListener>().enabled);
        Assert.False(Prova.O("TowerBase").GetComponent<PlayMultySound>().abilitato);
        Prova.Esegui("click CanvasInformative/Canvas/Audio");
        Assert.True(Camera.main.GetComponent<AudioListener>().enabled);
        Assert.True(Prova.O("TowerBase").GetComponent<PlayMultySound>().abilitato);
        Assert.Equal(0, PlayerPrefs.GetInt("Audio"));

        // With crazy mode on, the run hides the spin button.
        Prova.Esegui("click CanvasInformative/Canvas/CrazyMode");
        Assert.Equal(1, PlayerPrefs.GetInt("ActiveCrazyMode"));
        Assert.Equal(1, Prova.Alfa("CanvasInformative/Canvas/CrazyMode/Abilitato"));
        Prova.Partita();
        Assert.Equal(0, Prova.Alfa("CanvasPlay/Spin"));

        // Restarting without Giocatore leaves the tutorial state unset, so the tutorial component
        // is attached. The Tutorial toggle writes 100 to remove it and 0 to restore it.
        Prova.Avvia();
        Assert.NotNull(Prova.O("GestisciGioco").GetComponent<TutorialMike>());
        Prova.Esegui("click CanvasInformative/Canvas/Tutorial");
        Assert.Equal(100, PlayerPrefs.GetInt("StatoTutorialMike"));
        Assert.Null(Prova.O("GestisciGioco").GetComponent<TutorialMike>());
        Prova.Esegui("click CanvasInformative/Canvas/Tutorial");
        Assert.Equal(0, PlayerPrefs.GetInt("StatoTutorialMike"));
        Assert.NotNull(Prova.O("GestisciGioco").GetComponent<TutorialMike>());
        Prova.Partita();
        Prova.Aspetta(1.5f);
        Assert.NotNull(Prova.O("TutorialMike(Clone)"));
    }

    [Fact]
    public void J12_IlTutorialGuidatoFermaLaMattonellaEAvanzaAOgniToccoSuMike()
    {
        // Fresh saves start the guided tutorial, which holds the first tile near the centre with
        // its mover disabled.
        Prova.Avvia();
        Prova.Partita();
        Prova.Aspetta(1.5f);
        GameObject Mattonella = Prova.O("MattonellaZ(Clone)");
        Assert.InRange(Mattonella.transform.position.z, -0.2f, 0.2f);
        Assert.False(Mattonella.GetComponent<MuoviMattonella>().enabled);
        Assert.StartsWith("Hello, I am Mike!", Prova.Testo("TutorialMike(Clone)/Fumetto"));
        // Each call stands for a tap on the tutorial's tap area and advances one step. The waits
        // let the speech text, the level and the bonus update.
        const string Tocco = "call TutorialMike(Clone) GestisciMikeSpiega CliccaSovraTap";
        Prova.Esegui(Tocco);
        Prova.Aspetta(0.1f);
        Assert.StartsWith("Place 3 perfectly", Prova.Testo("TutorialMike(Clone)/Fumetto"));
        Prova.Esegui(Tocco);
        Prova.Aspetta(0.3f);
        Assert.Equal("3", Prova.Testo("CanvasPlay/Level"));
        Assert.StartsWith("How you can see", Prova.Testo("TutorialMike(Clone)/Fumetto"));
        // The width is taken before the bonus step, and the bonus pickup must widen the tile by
        // exactly 4.
        float larghezza = Prova.Gioco.MattonellaAttuale.transform.localScale.z;
        Prova.Esegui(Tocco);
        Prova.Aspetta(3.6f);
        Assert.Equal(1, Prova.Quanti("BonusSinglePower(Clone)"));
        Assert.Equal(larghezza + 4, Prova.Gioco.MattonellaAttuale.transform.localScale.z);
        Assert.StartsWith("You are luck!", Prova.Testo("TutorialMike(Clone)/Fumetto"));
        Assert.Equal(4, TutorialMike.StatoTutorial);
        // Four more taps end the sequence, destroy the tutorial object and save 100.
        for (int i = 0; i < 4; i++) Prova.Esegui(Tocco);
        Prova.Aspetta(0.05f);
        Assert.Null(Prova.O("TutorialMike(Clone)"));
        Assert.Equal(100, PlayerPrefs.GetInt("StatoTutorialMike"));
        Assert.Empty(Motore.Errori);

        // The same steps in Italian check the localized lines, with the step counter still
        // reaching 4.
        Prova.Avvia(lingua: SystemLanguage.Italian);
        Prova.Partita();
        Prova.Aspetta(1.5f);
        Assert.StartsWith("Ciao, Io sono Mike!", Prova.Testo("TutorialMike(Clone)/Fumetto"));
        Prova.Esegui(Tocco);
        Prova.Aspetta(0.1f);
        Prova.Esegui(Tocco);
        Prova.Aspetta(0.3f);
        Prova.Esegui(Tocco);
        Prova.Aspetta(3.6f);
        Assert.StartsWith("Che fortuna!", Prova.Testo("TutorialMike(Clone)/Fumetto"));
        Assert.Equal(4, TutorialMike.StatoTutorial);
    }

    [Fact]
    public void J12_IlSuggerimentoAppareDopoQuattroSecondiEMezzoSuUnaPilaBassa()
    {
        // The hint is absent at 4.4 s and present at 4.6 s, which pins its delay near 4.5 s. One
        // stop removes it.
        Prova.Avvia(preferenze: () => Prova.Giocatore(cristalli: 5));
        Prova.Partita();
        Prova.Aspetta(4.4f);
        Assert.Null(Prova.O("CanvasGuidaRcodio(Clone)"));
        Prova.Aspetta(0.2f);
        Assert.StartsWith("Tap the screen to stop the blocs", Prova.Testo("CanvasGuidaRcodio(Clone)/Testo"));
        Prova.Ferma(0);
        Assert.Null(Prova.O("CanvasGuidaRcodio(Clone)"));
    }

    [Fact]
    public void J17_IPassiDiColoreScuriscono_ConLOrdineDellaModalita()
    {
        // RichiamaCambioColore takes r, g and b and updates direction and mode by ref. Mode 1
        // turns (0, 0.5, 0.5) into (0, 0.4, 0.5), and mode 5 turns (0.5, 0.5, 0) into (0.4, 0.5,
        // 0). Near-black input in mode 2 flips avanti to false and returns channels summing to
        // 0.25.
        bool avanti = true;
        int modo = 1;
        Assert.Equal(new Color(0, 0.4f, 0.5f), CambiaColore.RichiamaCambioColore(0, 0.5f, 0.5f, ref avanti, ref modo));
        modo = 5;
        Assert.Equal(new Color(0.4f, 0.5f, 0), CambiaColore.RichiamaCambioColore(0.5f, 0.5f, 0, ref avanti, ref modo));
        avanti = true;
        modo = 2;
        Color scuro = CambiaColore.RichiamaCambioColore(0.05f, 0.05f, 0.05f, ref avanti, ref modo);
        Assert.False(avanti);
        Assert.Equal(0.25f, scuro.r + scuro.g + scuro.b, 3);
    }

    [Fact]
    public void J17_GliAiutiVisiviFannoLaLoroCosaNelTempoDiGioco()
    {
        // Snapshots the title colour, the decoration colour and the anchor direction, then moves
        // the camera and sets a notice. After Escape and 0.1 s, each must differ and the anchor
        // must sit on the camera's PowerUp child.
        Prova.Avvia(preferenze: () => Prova.Giocatore());
        Color titolo = Prova.O("CanvasPlay/Titolo").GetComponent<Text>().color;
        Color decoro = Prova.O("Decoro").GetComponent<Renderer>().material.color;
        Vector3 verso = Prova.O("GestisciGioco/AncoraPowerUp").transform.forward;
        Prova.O("Main Camera").transform.position += new Vector3(3, 0, 0);
        Prova.O("CanvasPlay/Avviso").GetComponent<Text>().text = "ciao";
        Prova.Esegui("key Escape");
        Prova.Aspetta(0.1f);
        Assert.NotEqual(titolo, Prova.O("CanvasPlay/Titolo").GetComponent<Text>().color);
        Assert.NotEqual(decoro, Prova.O("Decoro").GetComponent<Renderer>().material.color);
        Assert.NotEqual(verso, Prova.O("GestisciGioco/AncoraPowerUp").transform.forward);
        Assert.Equal(Prova.O("Main Camera/PowerUp").transform.position, Prova.O("GestisciGioco/AncoraPowerUp").transform.position);
        // The welcome canvas shows at 2.8 s and is gone by 3.1 s. The exit prompt and the notice
        // clear later.
        Prova.Aspetta(2.7f);
        Assert.Equal(1, Prova.Alfa("CanvasBenvenuto"));
        Prova.Aspetta(0.3f);
        Assert.Equal(0, Prova.Alfa("CanvasBenvenuto"));
        Assert.Equal("Press again to exit", Prova.Testo("CanvasInformative/Text"));
        Prova.Aspetta(1.1f);
        Assert.Equal("", Prova.Testo("CanvasInformative/Text"));
        Assert.Equal("ciao", Prova.Testo("CanvasPlay/Avviso"));
        Prova.Aspetta(1);
        Assert.Equal("", Prova.Testo("CanvasPlay/Avviso"));

        // Console output is captured around key A and restored in finally even if the command
        // throws, so later tests still write to the real console.
        TextWriter console = Console.Out;
        StringWriter scritto = new StringWriter();
        Console.SetOut(scritto);
        try { Prova.Esegui("key A"); }
        finally { Console.SetOut(console); }
        Assert.Contains("Log: 1", scritto.ToString());
    }
}
