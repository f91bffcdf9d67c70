/*
 * Boots the tutorial scene with its skip flag set and checks that the host reaches the game scene
 * and that a run started from the menu moves the first tile.
 */
using UnityEngine;
using Xunit;

public class HostTests
{
    [Fact]
    public void LaPrimaScenaPortaAlGiocoEUnaPartitaFaScorrereLaPrimaMattonella()
    {
        Prova.Avvia("Tutorial", () => PlayerPrefs.SetInt("Saltami", 1));
        Prova.Aspetta(1);
        Assert.Equal("Gioco", Motore.ScenaAttiva);
        Prova.Esegui("click CanvasStart/Button");
        Prova.Esegui("click CanvasStart/Difficolta1");
        Prova.Aspetta(0.5f);
        // Positions are sampled 0.1 s apart and must differ, which shows the tile is moving.
        Vector3 prima = Prova.O("MattonellaZ(Clone)").transform.position;
        Prova.Aspetta(0.1f);
        Assert.NotEqual(prima, Prova.O("MattonellaZ(Clone)").transform.position);
        Assert.Contains("MattonellaZ(Clone) at", Host.Mostra());
        Assert.Empty(Motore.Errori);
    }
}
