// The engine's part that Unity's editor data would play: the three scenes and the prefabs, built in code
// as plainly as possible, with blank placeholders for art and the inspector references the scripts read.
// No script logic lives here.
using System;
using System.Collections.Generic;
using System.Linq;
using Stores;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// Maps each path to its object for the scene or prefab now being built. Each scene builder and
    /// each prefab starts it afresh, so a path reused across scenes, such as CanvasPlay in Gioco
    /// and Market, names a new object rather than one the last scene load removed.
    /// </summary>
    private static Dictionary<string, GameObject> costruiti = new Dictionary<string, GameObject>();

    /// <summary>The object at that path (made with its parents if new), with these components added.</summary>
    private static GameObject O(string percorso, params Type[] tipi)
    {
        // A path met for the first time is split at its last slash, and its parent is made the
        // same way first. For example, "CanvasPlay/Coin/Value" makes CanvasPlay, then Coin under
        // it, then Value under Coin, and caches all three.
        if (!costruiti.TryGetValue(percorso, out GameObject g))
        {
            int i = percorso.LastIndexOf('/');
            g = new GameObject(percorso.Substring(i + 1));
            if (i >= 0) g.transform.parent = O(percorso.Substring(0, i)).transform;
            costruiti[percorso] = g;
        }
        // Components are added on every call, even for a cached path. Passing the same type twice
        // for one path gives two instances, and GetComponent then returns the first. The generic
        // AddComponent is reached by reflection because the types arrive as Type values.
        foreach (Type t in tipi)
            typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(g, null);
        return g;
    }

    /// <summary>
    /// Adds one component to the object at that path and returns it, so its fields can be set in
    /// the same statement.
    /// </summary>
    private static T C<T>(string percorso) where T : Component, new() { return O(percorso).AddComponent<T>(); }

    private static GameObject P(string nome, Action parti, params Type[] tipi)
    {
        // The builder runs while the engine makes a prefab, so every object created inside it
        // stays out of the scene and is reached only by name through Resources.Load.
        return Motore.RegistraPrefab(nome, g =>
        {
            // Seeding the cache with the root under the prefab's name makes O(nome) add the
            // components to that root instead of making a second object. It also makes child paths
            // such as "TutorialMike/Fumetto" hang under it.
            costruiti = new Dictionary<string, GameObject> { [nome] = g };
            // The root's components come before parti, which may read them, as
            // CanvasAcquistaCristalli's builder reads its GestisciIAPManager.
            O(nome, tipi);
            parti?.Invoke();
        });
    }

    /// <summary>A button wired in the scene to a component's method; a destroyed target is skipped, as in Unity.</summary>
    private static void Collega(string bottone, Component bersaglio, Action azione)
    {
        // Every call adds one more listener, and listeners run in the order they were added. The
        // path must already hold a Button, or GetComponent gives null and this line throws.
        O(bottone).GetComponent<Button>().onClick.AddListener(() => { if (bersaglio) azione(); });
    }

    /// <summary>An option button: its action, then the click sound.</summary>
    private static void Opzione(string bottone, Component bersaglio, Action azione)
    {
        Collega(bottone, bersaglio, azione);
        // The click sound comes from the AudioCanvas on CanvasInformative/Canvas, so that
        // component must exist before the first Opzione call, as Gioco arranges. Without it, Clic
        // is null and making the PlayAudioCanvas delegate throws.
        AudioCanvas Clic = O("CanvasInformative/Canvas").GetComponent<AudioCanvas>();
        Collega(bottone, Clic, Clic.PlayAudioCanvas);
    }

    /// <summary>
    /// Hidden and unclickable: Host.Mostra skips texts under a zero alpha, and Host.Clicca refuses
    /// a button under a group that is not interactable or does not block raycasts.
    /// </summary>
    private static void Nascondi(CanvasGroup g) { g.alpha = 0; g.interactable = false; g.blocksRaycasts = false; }

    public static void Registra()
    {
        // Prefabs are built once, now. Scenes are only registered here; their builder runs again
        // on every load, giving fresh objects each time.
        RegistraPrefab();
        Motore.RegistraScena("Tutorial", Tutorial);
        Motore.RegistraScena("Gioco", Gioco);
        Motore.RegistraScena("Market", Market);
    }

    private static void RegistraPrefab()
    {
        foreach (string asse in new[] { "X", "Y", "Z" })
        {
            // The tile's depth of 10 is the width MuoviMattonella reads from localScale.z. With
            // its Limite of 5, the tile turns 15 units from the centre. Clones copy this scale.
            P("Mattonella" + asse, null, typeof(Renderer), typeof(MuoviMattonella), typeof(TutorialInterattivo)).transform.localScale = new Vector3(1, 1, 10);
            P("MattonellaFerma" + asse, null, typeof(Renderer));
        }
        P("BonusSaldi", null, typeof(Renderer));
        P("TutorialMike", () => O("TutorialMike/Fumetto", typeof(Text)), typeof(GestisciMikeSpiega));
        P("CanvasGuidaRcodio", () => { O("CanvasGuidaRcodio/Sfondo", typeof(Image)); O("CanvasGuidaRcodio/Testo", typeof(Text)); });
        P("CanvasConfermaAcquisto", () => O("CanvasConfermaAcquisto/Pannello/Testo", typeof(Text)), typeof(DistruggiQuesto));
        P("CanvasDailyMission", () =>
        {
            O("CanvasDailyMission/NomeMissione", typeof(Text));
            C<Text>("CanvasDailyMission/Fisso").text = "Daily mission";
        }, typeof(DistruggiQuesto));
        P("CanvasCompleteDailyMission", () => O("CanvasCompleteDailyMission/NomeMissione", typeof(Text)), typeof(DistruggiQuesto));
        P("CanvasAcquistaCristalli", () =>
            O("CanvasAcquistaCristalli").GetComponent<GestisciIAPManager>().BottoneRemoveAds = O("CanvasAcquistaCristalli/BottoneRemoveAds", typeof(Button)),
            typeof(GestisciIAPManager), typeof(DistruggiQuesto));
        P("CanvasCredits", null, typeof(GestisciCredits));
        // Prefabs the scripts load that only need to exist and carry nothing beyond their
        // Transform.
        foreach (string vuoto in new[] { "TutorialMikeInterattivo", "CanvasUnlocked", "CristalPlus", "CristalPlusInvoglia", "GOOD", "PERFECT",
            "chr_Mike", "chr_MikeX", "chr_MikeY", "chr_MikeZ", "05XTime", "10Gems", "20Gems", "BonusAutoPiazzaCubo", "BonusSaliCubi",
            "BonusSinglePower", "Bonuschr_Mike", "DoubleAds", "ExtraStack", "GainCoin", "Lock", "LossCoin", "Respin" })
            P(vuoto, null);
    }

    private static void Tutorial()
    {
        costruiti = new Dictionary<string, GameObject>();
        GestisciTutorial Salto = C<GestisciTutorial>("Tutorial");
        O("Tutorial", typeof(Scenes));
        O("CanvasTutorial/Toggle", typeof(Toggle));
        O("CanvasTutorial/Salta", typeof(Button));
        // Only Salta is wired. The Toggle has no listener, so a host click just flips its isOn.
        Collega("CanvasTutorial/Salta", Salto, Salto.SaltaTutorial);
    }

    private static void Gioco()
    {
        costruiti = new Dictionary<string, GameObject>();
        // The camera stands at this point and looks at the origin, where TowerBase sits with no
        // position set. The four PortaTelecamera objects share the same point.
        Vector3 Vista = new Vector3(-30, 25, -30);

        // The MainCamera tag is what Camera.main looks for.
        O("Main Camera", typeof(Camera), typeof(AudioListener), typeof(GoogleMobileAdsDemoScript), typeof(DisplayTimecale)).tag = "MainCamera";
        O("Main Camera").transform.position = Vista;
        O("Main Camera").transform.LookAt(Vector3.zero);
        foreach (string porta in new[] { "PortaTelecameraMain", "PortaTelecameraX", "PortaTelecameraY", "PortaTelecameraZ" })
            O(porta).transform.position = Vista;
        GestisciPowerUp PowerUp = C<GestisciPowerUp>("Main Camera/PowerUp");
        PowerUp.AlternativoCoin = new Material("Coin2");
        PowerUp.SoldOutCoin = new Material("Coin5");
        // PowerUp is a child of the camera, so this world position, (-22, 21, -18), is kept as the
        // offset (8, -4, 12) from the camera.
        O("Main Camera/PowerUp").transform.position = Vista + new Vector3(8, -4, 12);

        O("CanvasPlay", typeof(DisplayTimecale));
        foreach (string testo in new[] { "CanvasPlay/Coin/Value", "CanvasPlay/Coin/Timer", "CanvasPlay/Cristal/Value" }) O(testo, typeof(Text));
        O("CanvasPlay/Spin", typeof(CanvasGroup), typeof(Image), typeof(Button));
        Nascondi(O("CanvasPlay/Spin").GetComponent<CanvasGroup>());
        C<Text>("CanvasPlay/Spin/Desc").text = "10 Crystal\nMistery Spin";
        // Spin got its Button above, as Collega needs. The same order holds for every Collega and
        // Opzione path below.
        Collega("CanvasPlay/Spin", PowerUp, PowerUp.Entrato);
        O("CanvasPlay/Level", typeof(Text), typeof(CanvasGroup));
        O("CanvasPlay/LevelSfondo", typeof(Text), typeof(CanvasGroup));
        O("CanvasPlay/BigTap", typeof(Button), typeof(ProprietaBottone));
        C<Text>("CanvasPlay/Titolo").text = "TOWER";
        O("CanvasPlay/Titolo", typeof(AutoCambiaColore));
        O("CanvasPlay/Avviso", typeof(Text), typeof(AutoCancellaInformativa));

        O("CanvasInformative", typeof(Canvas), typeof(CanvasGroup));
        O("CanvasInformative/Text", typeof(Text), typeof(GestisciInformativa));
        O("CanvasInformative/Canvas", typeof(AudioSource));
        C<AudioCanvas>("CanvasInformative/Canvas").Clic = new AudioClip("Clic");
        foreach (string opzione in new[] { "Audio", "CrazyMode", "Tutorial" })
        {
            O("CanvasInformative/Canvas/" + opzione, typeof(Button));
            // Each option has an Abilitato child with its own group, starting at alpha 0.
            C<CanvasGroup>("CanvasInformative/Canvas/" + opzione + "/Abilitato").alpha = 0;
        }
        GestisciAudio Audio = C<GestisciAudio>("CanvasInformative/Canvas/Audio");
        Opzione("CanvasInformative/Canvas/Audio", Audio, Audio.SwitchAudio);
        Opzione("CanvasInformative/Canvas/CrazyMode", PowerUp, PowerUp.SwitchCrazyMode);
        TutorialMike Interruttore = C<TutorialMike>("CanvasInformative/Canvas/Tutorial");
        Opzione("CanvasInformative/Canvas/Tutorial", Interruttore, Interruttore.switchaTastoTutorial);
        GestisciCredits Credits = C<GestisciCredits>("CanvasInformative/Canvas/Credits");
        O("CanvasInformative/Canvas/Credits", typeof(Button));
        Collega("CanvasInformative/Canvas/Credits", Credits, Credits.ShowCredits);

        // CanvasAds and every button below it start hidden and unclickable, since Host.Clicca and
        // Host.Visibile walk up through all parent groups.
        Nascondi(C<CanvasGroup>("CanvasInformative/CanvasAds"));
        O("CanvasInformative/CanvasAds/AdsLife", typeof(Button), typeof(UnityAdsCoin));
        O("CanvasInformative/CanvasAds/AdsCristal", typeof(Button), typeof(UnityAdsCristal));
        O("CanvasInformative/CanvasAds/AdsSpecial", typeof(Button), typeof(UnityAdsSpecial));
        O("CanvasInformative/CanvasAds/AdsVideo", typeof(Button), typeof(UnityAdsButton));
        foreach (string ads in new[] { "AdsLife", "AdsCristal", "AdsSpecial" })
            C<Text>("CanvasInformative/CanvasAds/" + ads + "/Avable").text = "Not available";
        // The cache returns the Avable objects made in the loop above, so each one gets its group
        // beside its text.
        foreach (string ads in new[] { "AdsLife", "AdsCristal", "AdsSpecial" }) O("CanvasInformative/CanvasAds/" + ads + "/Avable", typeof(CanvasGroup));
        O("CanvasInformative/CanvasAds/AdsLife/Proprieta/Descrizione/HertIcon/desc", typeof(Text));
        O("CanvasInformative/CanvasAds/AdsLife/Proprieta/Descrizione", typeof(Text));
        O("CanvasInformative/CanvasAds/AdsCristal/Proprieta/Descrizione/HertIcon/desc", typeof(Text));
        O("CanvasInformative/CanvasAds/DoubleLifeIcon", typeof(CanvasGroup));

        O("CanvasStart", typeof(CanvasGroup), typeof(AvviaPartitaCanvas));
        O("CanvasStart/Button", typeof(Button), typeof(CanvasGroup));
        O("CanvasStart/Button/DoubleLifeIcon", typeof(CanvasGroup));
        O("CanvasStart/Plus", typeof(Scenes));
        AbilitaBottoniDifficolta Scelta = C<AbilitaBottoniDifficolta>("CanvasStart");
        Scelta.BottoneSceltaDifficolta = O("CanvasStart/Button").GetComponent<CanvasGroup>();
        Collega("CanvasStart/Button", Scelta, Scelta.SbloccaBottoniDifficolta);
        GestisciGame Game = C<GestisciGame>("GestisciGioco");
        // Four difficulty buttons, 0 to 3, each with a group that is hidden at start and kept in
        // BottoniDifficota at its own index.
        Scelta.BottoniDifficota = new CanvasGroup[4];
        for (int d = 0; d < 4; d++)
        {
            // A copy is needed for each pass because the loop's d is one variable shared by all
            // the lambdas. Without the copy, every button would call AvviaPartita(4); with it,
            // Difficolta2 calls AvviaPartita(2).
            int Difficolta = d;
            O("CanvasStart/Difficolta" + d, typeof(Button));
            Scelta.BottoniDifficota[d] = C<CanvasGroup>("CanvasStart/Difficolta" + d);
            Nascondi(Scelta.BottoniDifficota[d]);
            Collega("CanvasStart/Difficolta" + d, Game, () => Game.AvviaPartita(Difficolta));
        }
        C<Text>("CanvasStart/Esperienza").text = "Level  1";
        O("CanvasStart/Esperienza", typeof(GestisciExp));
        O("CanvasStart/Esperienza/Barra", typeof(Slider));
        GestisciObbiettiviGiornalieriButton Missione = C<GestisciObbiettiviGiornalieriButton>("CanvasStart/Missione");
        O("CanvasStart/Missione", typeof(Button));
        Collega("CanvasStart/Missione", Missione, Missione.cliccato);

        Nascondi(C<CanvasGroup>("CanvasGameOver"));
        O("CanvasGameOver/Punteggio", typeof(Text));
        O("CanvasGameOver/Livello", typeof(Text), typeof(GestisciExporcamadonna));
        O("CanvasGameOver/Livello/Barra", typeof(Slider));
        O("CanvasGameOver/LevelUp", typeof(Text));
        // The porcodiocancella script on CanvasGameOver gets the Livello object in its
        // porcamadonna field.
        C<porcodiocancella>("CanvasGameOver").porcamadonna = O("CanvasGameOver/Livello");
        Scenes Riprova = C<Scenes>("CanvasGameOver/Riprova");
        O("CanvasGameOver/Riprova", typeof(Button));
        // Retry calls Scenes.RichiamaGioco, which loads Gioco and so rebuilds this whole scene.
        Collega("CanvasGameOver/Riprova", Riprova, Riprova.RichiamaGioco);

        O("GestisciGioco/AncoraPowerUp", typeof(AncoraAdOggetto), typeof(GiraOggetto));
        O("CanvasBenvenuto", typeof(CanvasGroup), typeof(AutoNascondiCanvas));
        C<Text>("CanvasBenvenuto/Testo").text = "Tap to stack!";
        O("Decoro", typeof(Renderer), typeof(richiamacambio), typeof(CambiaColore));
        O("Decoro").GetComponent<Renderer>().material = new Material("Decoro") { color = new Color(0.5f, 0.5f, 0.5f) };
        O("IAPManager", typeof(IAPManager));

        GestisciAggiungiCristalliGiornaliero Regalo = C<GestisciAggiungiCristalliGiornaliero>("CanvasRegalo");
        Regalo.testo = C<Text>("CanvasRegalo/Testo");
        O("CanvasRegalo/Prendi", typeof(Button));
        Collega("CanvasRegalo/Prendi", Regalo, Regalo.Distruggimi);

        Game.CAMERAPORCODIO = O("Main Camera");
        // GestisciGioco, made with GestisciGame above, also gets the materials set here.
        // Host.Mostra asks this GestisciMateriali for the tile material in use.
        GestisciMateriali Materiali = C<GestisciMateriali>("GestisciGioco");
        Materiali.Base = new Material("Normal");
        Materiali.Plus1 = new Material("Rough");
        Materiali.Plus2 = new Material("Soft");
        Materiali.Plus3 = new Material("Plus3");
        Materiali.Plus4 = new Material("Gem");
        SkyboxChanger Sfondi = C<SkyboxChanger>("GestisciGioco");
        // Five base skyboxes and seven extra ones, matching SkyboxChanger's one-based choice.
        // ChangeSkybox(5) with nothing equipped shows Skybox5, and an ExtraSkyBox of 3 shows
        // PlanetConPianet.
        Sfondi.SkyboxBase = Enumerable.Range(1, 5).Select(n => new Material("Skybox" + n)).ToArray();
        Sfondi.SkyboxExtra = new[] { "Nebula", "Planet", "PlanetConPianet", "Green", "GreenPianet", "Red", "RedPianet" }.Select(n => new Material(n)).ToArray();
        O("GestisciGioco", typeof(GestisciObbiettiviGiornalieri), typeof(TutorialMike), typeof(UnityAdsInitializer));

        // TowerBase carries the AudioSource that PlayMultySound, added below, plays through.
        O("TowerBase", typeof(Renderer), typeof(AudioSource), typeof(AggiungiCubo), typeof(AggiungiCuboX), typeof(AggiungiCuboY));
        O("TowerBase").GetComponent<Renderer>().material = new Material("TowerBase");
        O("TowerBase").transform.localScale = new Vector3(10, 10, 10);
        Suoni(C<PlayMultySound>("TowerBase"));
    }

    /// <summary>
    /// Fills the six clips PlayMultySound has. Gioco's TowerBase and Market's NormalCube both get
    /// this same set.
    /// </summary>
    private static void Suoni(PlayMultySound Suoni)
    {
        Suoni.Suono1 = new AudioClip("Taglio");
        Suoni.Suono2 = new AudioClip("Good");
        Suoni.Suono3 = new AudioClip("Bonus");
        Suoni.Suono4 = new AudioClip("Errore");
        Suoni.Suono9 = new AudioClip("Premio");
        Suoni.Suono11 = new AudioClip("Giro");
    }

    private static void Market()
    {
        // Market's CanvasPlay is a new object with other children, not Gioco's.
        costruiti = new Dictionary<string, GameObject>();
        O("NormalCube", typeof(AudioSource));
        Suoni(C<PlayMultySound>("NormalCube"));
        O("CanvasPlay", typeof(Scenes), typeof(GestisciCristalMarket));
        O("CanvasPlay/Informativa", typeof(Text), typeof(GestisciInformativa));
        O("CanvasPlay/Coin/Value", typeof(Text));
        O("CanvasPlay/Cristal/Value", typeof(Text));
        O("CanvasPlay/Canvas/InformativaSpecial", typeof(Text), typeof(GestisciInformativa));
        O("CanvasPlay/Canvas/InputField/Text", typeof(Text));
        // Ten shop items, each with an Img group and a Descrizione text reading 400 Crystal.
        foreach (string voce in new[] { "GemForCristal", "RoughForCristal", "SoftForCristal", "NebulaSkybox", "SpaceSkybox", "SpaceSkyboxPlanet",
            "SpaceGreen", "SpaceGreenPlanet", "SpaceRed", "SpaceRedPlanet" })
        {
            O("CanvasPlay/" + voce + "/Img", typeof(CanvasGroup));
            C<Text>("CanvasPlay/" + voce + "/Descrizione").text = "400 Crystal";
        }
    }
}
