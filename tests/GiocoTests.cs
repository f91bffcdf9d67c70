/*
 * Tests that drive the game through the Prova helper and assert on the results. Each case calls
 * Prova.Avvia to start the game, sometimes seeding PlayerPrefs through the preferenze callback. It
 * then plays by advancing time, clicking, pressing keys or stopping tiles at an offset, and checks
 * the active scene, UI texts, canvas alpha, PlayerPrefs and Time.timeScale. Most cases end by
 * requiring Motore.Errori to be empty. Some methods call Avvia several times and check each block
 * on its own; the lives-timer case also sleeps on the real clock.
 */
using System;
using System.Threading;
using UnityEngine;
using Xunit;

public class GiocoTests
{
    [Fact]
    public void J1_LaPrimaScenaPassaAlGiocoESaltaTutorialSalvaLaScelta()
    {
        Prova.Avvia("Tutorial");
        Prova.Aspetta(1);
        // After a second of game time the first scene is still Tutorial; only the Salta click,
        // with the toggle on, saves Saltami as 1 and switches to Gioco.
        Assert.Equal("Tutorial", Motore.ScenaAttiva);
        Prova.Esegui("click CanvasTutorial/Toggle");
        Prova.Esegui("click CanvasTutorial/Salta");
        Assert.Equal(1, PlayerPrefs.GetInt("Saltami"));
        Assert.Equal("Gioco", Motore.ScenaAttiva);
    }

    [Fact]
    public void J2_UnaPartitaCostaUnaVitaSalvataESenzaViteNonParte()
    {
        Prova.Avvia(preferenze: () => Prova.Giocatore(vite: 3));
        Assert.Equal("3", Prova.Testo("CanvasPlay/Coin/Value"));
        // Starting with 3 lives, one match leaves 2 saved under Coin.
        Prova.Partita(1);
        Assert.Equal(2, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(0, Prova.Alfa("CanvasStart"));
        Vector3 prima = Prova.O("MattonellaZ(Clone)").transform.position;
        // A changed position after 0.2 s shows the spawned tile is moving.
        Prova.Aspetta(0.2f);
        Assert.NotEqual(prima, Prova.O("MattonellaZ(Clone)").transform.position);

        Prova.Avvia(preferenze: () => Prova.Giocatore(vite: 3));
        Prova.Partita(3);
        Assert.Equal(2f, Time.timeScale);

        Prova.Avvia(preferenze: () => Prova.Giocatore(vite: 3));
        // Starting through the call command also hides CanvasStart and spawns a tile.
        Prova.Esegui("call CanvasStart AvviaPartitaCanvas AvviaPartita");
        Prova.Aspetta(0.05f);
        Assert.Equal(0, Prova.Alfa("CanvasStart"));
        Assert.NotNull(Prova.O("MattonellaZ(Clone)"));

        Prova.Avvia(preferenze: () => Prova.Giocatore(vite: 0));
        // With zero lives no tile appears, and the informative text names the wait for the next
        // life.
        Prova.Partita(1);
        Prova.Aspetta(0.1f);
        Assert.Null(Prova.O("MattonellaZ(Clone)"));
        Assert.StartsWith("Wait 5 minutes to 1 life", Prova.Testo("CanvasInformative/Text"));
        Assert.Empty(Motore.Errori);
    }

    [Fact]
    public void J3_LaFermataTagliaLaSporgenzaEPassaAllaPilaSuccessiva()
    {
        Prova.Avvia(preferenze: () => Prova.Giocatore());
        Prova.Partita();
        Prova.Aspetta(0.5f);
        Assert.Equal(Prova.O("PortaTelecameraX").transform.position, Camera.main.transform.position);
        // Worked numbers: the pile is 7 + 3 = 10 wide and the moving tile is off by 3. The kept
        // part spans -2 to 5, so it is 7 wide centred at 1.5. The overhang spans 5 to 8, so it is
        // 3 wide centred at 6.5.
        Prova.Ferma(3);
        GameObject tenuta = Prova.O("TowerBase").GetComponent<AggiungiCubo>().MattPrec;
        Assert.Equal(7f, tenuta.transform.localScale.z, 3);
        Assert.Equal(1.5f, tenuta.transform.position.z, 3);
        GameObject caduta = null;
        // The last object found with a Rigidbody is taken to be the falling overhang.
        foreach (GameObject g in Motore.Tutti())
            if (g.GetComponent<Rigidbody>() != null) caduta = g;
        Assert.Equal(3f, caduta.transform.localScale.z, 3);
        Assert.Equal(6.5f, caduta.transform.position.z, 3);
        Assert.NotNull(caduta.GetComponent<Rigidbody>());
        // After each stop the current tile moves from Z to Y to X and back to Z.
        Assert.Equal("MattonellaY(Clone)", Prova.Gioco.MattonellaAttuale.name);
        Prova.Ferma(3);
        Assert.Equal("MattonellaX(Clone)", Prova.Gioco.MattonellaAttuale.name);
        Prova.Ferma(-2);
        Assert.Equal("MattonellaZ(Clone)", Prova.Gioco.MattonellaAttuale.name);
        // The X pile keeps its own width, cut by the -2 stop.
        Assert.Equal(8f, Prova.O("TowerBase").GetComponent<AggiungiCuboX>().MattPrec.transform.localScale.z, 3);
        Assert.Equal("1", Prova.Testo("CanvasPlay/Level"));
        Assert.Empty(Motore.Errori);
    }

    [Fact]
    public void J3_LeFermatePreciseTengonoLaPilaEPoiLaAllarganoDannoCristalliEAccelerano()
    {
        Prova.Avvia(preferenze: () => Prova.Giocatore(cristalli: 20));
        Prova.Partita();
        // A stop off by 0.1 shows one GOOD, and the current tile stays on the Z pile.
        Prova.Ferma(0.1f);
        Assert.Equal("MattonellaZ(Clone)", Prova.Gioco.MattonellaAttuale.name);
        Assert.Equal(1, Prova.Quanti("GOOD(Clone)"));
        // The first exact stop gives no PERFECT; the second gives one and widens the pile by 1.
        Prova.Ferma(0);
        Assert.Equal(0, Prova.Quanti("PERFECT(Clone)"));
        float larghezza = Prova.O("TowerBase").GetComponent<AggiungiCubo>().DimensioneMattonella;
        Prova.Ferma(0);
        Assert.Equal(1, Prova.Quanti("PERFECT(Clone)"));
        Assert.Equal(larghezza + 1, Prova.O("TowerBase").GetComponent<AggiungiCubo>().MattPrec.transform.localScale.z, 3);
        Assert.Equal("3", Prova.Testo("CanvasPlay/Level"));
        // Crystals stay at 20 through the fifth stop and reach 21 on the sixth.
        Prova.Ferma(0); Prova.Ferma(0);
        Assert.Equal(20, Prova.Gioco.Cristal);
        Prova.Ferma(0);
        Assert.Equal(21, Prova.Gioco.Cristal);
        // After nine stops the speed is still 1. The tenth reaches level 10, raises the speed to
        // 1.1 and shows the speed-up message.
        for (int i = 0; i < 3; i++) Prova.Ferma(0);
        Assert.Equal(1f, Time.timeScale);
        Prova.Ferma(0);
        Assert.Equal("10", Prova.Testo("CanvasPlay/Level"));
        Assert.Equal(1.1f, Time.timeScale, 3);
        Assert.Equal("STACK 10 REACHED!! SPEED UP!!", Prova.Testo("CanvasInformative/Text"));
        Assert.Empty(Motore.Errori);
    }

    [Fact]
    public void J4_UnaFermataFuoriDallaPilaFinisceLaPartita()
    {
        Prova.Avvia(preferenze: () => { Prova.Giocatore(cristalli: 20); PlayerPrefs.SetInt("Experience", 9); PlayerPrefs.SetFloat("ContaSecondiPartitaAds", 600); });
        Prova.Partita();
        // Two exact stops and then one off by 10 end the match with best 2. Experience goes 9 + 2
        // = 11, the level-up adds 20 crystals for 40, and with the ad counter at 600 an ad is
        // marked shown and the counter reset.
        Prova.Ferma(0);
        Prova.Ferma(0);
        Prova.Ferma(10);
        Assert.Equal(1, Prova.Alfa("CanvasGameOver"));
        Assert.Equal("Best = 2", Prova.Testo("CanvasGameOver/Punteggio"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelSaved"));
        Assert.Equal(11, PlayerPrefs.GetInt("Experience"));
        Assert.Equal("Level up! you earned 20 cristal!", Prova.Testo("CanvasGameOver/LevelUp"));
        Assert.Equal(40, PlayerPrefs.GetInt("Cristal"));
        Assert.Equal(1, PlayerPrefs.GetInt("VisualizzatoAds"));
        Assert.Equal(0, PlayerPrefs.GetFloat("ContaSecondiPartitaAds"));
        Prova.Esegui("click CanvasGameOver/Riprova");
        Assert.Equal(1, Prova.Alfa("CanvasStart"));
        Prova.Partita();
        Prova.Ferma(-10);
        // A second match scoring 0 prints the score before the kept best.
        Assert.Equal("0\n Best = 2", Prova.Testo("CanvasGameOver/Punteggio"));

        // With Noads set, game over neither marks an ad nor resets the counter.
        Prova.Avvia(preferenze: () => { Prova.Giocatore(); PlayerPrefs.SetInt("Noads", 1); PlayerPrefs.SetFloat("ContaSecondiPartitaAds", 600); });
        Prova.Partita();
        Prova.Ferma(10);
        Assert.Equal(1, Prova.Alfa("CanvasGameOver"));
        Assert.Equal(0, PlayerPrefs.GetInt("VisualizzatoAds", 0));
        Assert.Equal(600, PlayerPrefs.GetFloat("ContaSecondiPartitaAds"));
        Assert.Empty(Motore.Errori);
    }

    [Fact]
    public void J4_SuUnaPilaAllargataLaMattonellaArrivaDoveUnTapFinisceLaPartita()
    {
        Prova.Avvia(preferenze: () => Prova.Giocatore());
        Prova.Partita();
        AggiungiCubo Pila = Prova.O("TowerBase").GetComponent<AggiungiCubo>();
        // Exact stops continue until the pile is 16 wide, up to 20 stops.
        for (int i = 0; i < 20 && Pila.DimensioneMattonella < 16; i++) Prova.Ferma(0);
        GameObject m = Prova.Gioco.MattonellaAttuale;
        // Frames run, up to 600, until the tile is a full width from the previous position; a
        // BigTap must then end the match.
        for (int i = 0; i < 600 && Mathf.Abs(m.transform.position.z - Pila.PosizionePrecedente) < m.transform.localScale.z; i++)
            Motore.Frame(Host.Passo);
        Prova.Esegui("click CanvasPlay/BigTap");
        Assert.Equal(1, Prova.Alfa("CanvasGameOver"));
    }

    [Fact]
    public void J6_SottoLeCinqueViteUnaVitaArrivaAlloScadereEIlTimerContaInMinutiESecondi()
    {
        // A refill 2 s ahead shows as 0:00 or 0:01. After 2.1 s of real sleep and one frame, lives
        // rise to 4 and the timer restarts at 4:59.
        Prova.Avvia(preferenze: () => { Prova.Giocatore(vite: 3); PlayerPrefs.SetString("Data", DateTime.Now.AddSeconds(2).ToString()); PlayerPrefs.SetInt("TicketTempo", 1); });
        Assert.Matches("^0:0[01]$", Prova.Testo("CanvasPlay/Coin/Timer"));
        Assert.Equal(3, Prova.Gioco.Coin);
        Thread.Sleep(2100);
        Prova.Aspetta(0.05f);
        Assert.Equal(4, Prova.Gioco.Coin);
        Assert.Equal("4:59", Prova.Testo("CanvasPlay/Coin/Timer"));

        // With more than five lives the timer stays blank.
        Prova.Avvia(preferenze: () => Prova.Giocatore(vite: 6));
        Prova.Aspetta(0.1f);
        Assert.Equal("", Prova.Testo("CanvasPlay/Coin/Timer"));
        Assert.Equal(6, Prova.Gioco.Coin);
    }

    [Fact]
    public void J16_IlTastoIndietroDueVolteChiudeIlGioco()
    {
        Prova.Avvia(preferenze: () => Prova.Giocatore());
        // The first Escape only shows the prompt; the second closes the application.
        Prova.Esegui("key Escape");
        Assert.Equal("Press again to exit", Prova.Testo("CanvasInformative/Text"));
        Assert.False(Application.Chiusa);
        Prova.Esegui("key Escape");
        Assert.True(Application.Chiusa);
    }
}
