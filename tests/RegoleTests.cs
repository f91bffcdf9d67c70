/*
 * Checks the level formula on a bare component (0 gives 1, 29.5 gives 2, 30 gives 3) and turns off
 * xUnit parallel runs, as every test drives the same static engine.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RegoleTests
{
    [Fact]
    public void IlLivelloRichiedeDieciVolteIlSuoNumeroInEsperienza()
    {
        Motore.Azzera();
        GestisciExporcamadonna Exp = new GameObject("Exp").AddComponent<GestisciExporcamadonna>();
        Assert.Equal(1, Exp.ExternalCalcolaLivello(0));
        Assert.Equal(2, Exp.ExternalCalcolaLivello(10));
        Assert.Equal(2, Exp.ExternalCalcolaLivello(29.5f));
        Assert.Equal(3, Exp.ExternalCalcolaLivello(30));
    }
}
