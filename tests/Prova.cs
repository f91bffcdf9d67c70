using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Drives the host's own scenes and prefabs as the start program does.</summary>
static class Prova
{
    /// <summary>Empty saves, the host's scenes and prefabs; preferenze sets saved keys before the first scene loads.</summary>
    public static void Avvia(string scena = "Gioco", Action preferenze = null, SystemLanguage lingua = SystemLanguage.English)
    {
        Motore.Azzera();
        Motore.Lingua(lingua);
        GestisciMikeSpiega.BloccaBonus = false;
        preferenze?.Invoke();
        Scene.Registra();
        Motore.CaricaScena(scena);
        Motore.Frame(Host.Passo);
    }

    /// <summary>A returning player: tutorial done, gift claimed today, the given lives and crystals.</summary>
    public static void Giocatore(int vite = 10, int cristalli = 20)
    {
        PlayerPrefs.SetInt("StatoTutorialMike", 100);
        PlayerPrefs.SetString("Data", DateTime.Now.ToString());
        PlayerPrefs.SetInt("Coin", vite);
        PlayerPrefs.SetInt("Cristal", cristalli);
        PlayerPrefs.SetString("DataCristalliGiornalieri", DateTime.Now.Day + "/" + DateTime.Now.Month + "/" + DateTime.Now.Year);
    }

    /// <summary>Stops the sliding tile that far from the centre of the stack below it, then lets the next tile appear.</summary>
    public static void Ferma(float scarto)
    {
        GameObject m = Gioco.MattonellaAttuale;
        GameObject Base = O("TowerBase");
        Vector3 p = m.transform.position;
        if (m.name == "MattonellaX(Clone)") p.x = Base.GetComponent<AggiungiCuboX>().PosizionePrecedente + scarto;
        else if (m.name == "MattonellaY(Clone)") p.z = Base.GetComponent<AggiungiCuboY>().PosizionePrecedente + scarto;
        else p.z = Base.GetComponent<AggiungiCubo>().PosizionePrecedente + scarto;
        m.transform.position = p;
        Esegui("click CanvasPlay/BigTap");
        Motore.Frame(Host.Passo);
    }

    /// <summary>A returning player's run of that difficulty, started from the menu.</summary>
    public static void Partita(int difficolta = 1)
    {
        Esegui("click CanvasStart/Button");
        Esegui("click CanvasStart/Difficolta" + difficolta);
        Motore.Frame(Host.Passo);
    }

    public static void Aspetta(float secondi) { Motore.Aspetta(secondi, Host.Passo); }
    public static void Esegui(string comando) { Host.Esegui(comando); Motore.Frame(Host.Passo); }
    public static GameObject O(string percorso) { return GameObject.Find(percorso); }
    public static string Testo(string percorso) { return O(percorso).GetComponent<Text>().text; }
    public static float Alfa(string percorso) { return O(percorso).GetComponent<CanvasGroup>().alpha; }
    public static GestisciGame Gioco { get { return O("GestisciGioco").GetComponent<GestisciGame>(); } }
    public static int Quanti(string nome) { return Motore.Tutti().Count(g => g.name == nome); }
}
