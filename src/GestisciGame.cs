/*
 * Runs a Unity stacking game. It stores lives (Coin) and crystals in PlayerPrefs and refills lives
 * on a five-minute countdown kept as a date string. It starts and ends runs, and glides the main
 * camera toward one of three pivot objects as tiles stack along the x, y and z axes. AvviaPartita
 * spends a life and has the TowerBase spawn the first tile. AutoPiazzaCubo lines the moving tile
 * up with the last one and passes it to NextCube, which stops it, scores the streak, spawns the
 * next tile and speeds the game up every ten levels. Update refreshes the counters, the life timer
 * and the camera glide each frame, and GameOver saves experience and the best level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System; 
using System.Collections.Generic;
using Facebook.Unity;

public class GestisciGame : MonoBehaviour
{

    /// <summary>
    /// Tens digit of LivelloMax for which NextCube last raised the speed. Because it must be
    /// exceeded, each multiple of ten speeds the game up at most once. Inizializza does not reset
    /// it.
    /// </summary>
    private int IncrementataVelocita;

    /// <summary>
    /// Lives threshold. The countdown refills lives only while Coin is at or below this value, and
    /// Start resets the countdown when Coin is above it.
    /// </summary>
    private int NumeroRigenerazioneCoin = 5;
    /// <summary>
    /// Deadline parsed from porcodedio. It is recomputed on every use rather than kept in step.
    /// </summary>
    private DateTime datamaggiore;
    /// <summary>
    /// Stack heights per axis. They are crossed with the tile names: a stopped MattonellaZ tile
    /// raises LivelloX, a MattonellaX tile raises LivelloZ, and a MattonellaY tile raises LivelloY.
    /// </summary>
    public int LivelloX;
    public int LivelloY;
    public int LivelloZ;
    /// <summary>
    /// Largest of the three levels in the current run. It is the score shown on screen, added to
    /// experience and compared with LevelSaved.
    /// </summary>
    public int LivelloMax;
    public int StatoGioco;
    /// <summary>
    /// Number of true results from the stop calls in a row. NextCube resets it to 0 on a false
    /// result.
    /// </summary>
    private int Consecutive;

    /// <summary>
    /// Camera pivots found in Inizializza. The AllontanaTelecamera methods place one of them, and
    /// MuoviCamera then glides the camera onto it.
    /// </summary>
    private GameObject PortaTelecameraX;
    private GameObject PortaTelecameraY;
    private GameObject PortaTelecameraZ;

    public int Coin;
    public int Cristal;
    public bool GameFinish;
    public int LevelSaved;
    /// <summary>
    /// Tiles stopped since the last crystal reward. NextCube awards one crystal and resets this
    /// counter on every sixth stop.
    /// </summary>
    private int CrystalCount;

    /// <summary>
    /// Glide target for MuoviCamera: 0 means none, and 1, 2 and 3 mean the X, Y and Z pivot fields.
    /// Each target clears back to 0 once the camera reaches it.
    /// </summary>
    private int MuoviCameraInt;

    /// <summary>
    /// Deadline of the life countdown as a DateTime string, mirrored in the PlayerPrefs key "Data".
    /// AggiornaData parses it every frame, so it must always hold a parseable date.
    /// </summary>
    private string porcodedio;

    private Vector3 PosizionePowerUpStart;
    /// <summary>
    /// Camera position captured in Start. Inizializza moves the camera and all three pivots back to
    /// it.
    /// </summary>
    private Vector3 PosizioneTelIniziale;

    /// <summary>
    /// Position of PortaTelecameraMain at Start. The three AllontanaTelecamera methods build their
    /// targets as offsets from it.
    /// </summary>
    private Vector3 PortaTelecameraStart;

    /// <summary>
    /// Seconds of play needed before an interstitial is shown. The field is public and serialized,
    /// so a value set in the inspector replaces 600.
    /// </summary>
    public float SecondiPartitaAds = 600f;

    /// <summary>
    /// Tile currently in play. Its GameObject name (a prefab name plus "(Clone)") selects the axis
    /// branch in the power-up and placement methods.
    /// </summary>
    public GameObject MattonellaAttuale;

    public int NumeroPartiteAds;
    /// <summary>
    /// Play time counted toward the next interstitial. It is saved under the key of the same name
    /// so that it carries over between runs.
    /// </summary>
    public float ContaSecondiPartitaAds;
    /// <summary>
    /// Set when AvviaPartita spends a life. While it is true, Update adds frame time to
    /// ContaSecondiPartitaAds.
    /// </summary>
    bool IsPlayng;
    public GameObject CAMERAPORCODIO;

    /// <summary>
    /// Number of PERFECT placements, increased in CreaGood.
    /// </summary>
    public int MissionNumeroPerfect;
    /// <summary>
    /// When true, CalcolaFaiVedereInterstitial shows the ad whatever the counted time.
    /// </summary>
    public bool FirstDayPlay;

   

    // Use this for initialization
    void Start()
    {
        // Initializes the Facebook SDK, then resets the time scale to 1 in case a faster run left
        // it raised.
        FB.Init();
        // Captured before anything moves the main pivot, because the camera targets are offsets
        // from this spot.
        PortaTelecameraStart = GameObject.Find("PortaTelecameraMain").transform.position;
        Time.timeScale = 1;

        // A missing "MultyAds" key reads as 0 and is turned into 1, so ControllaMoltiplicatore
        // finds a state it handles.
        int GuardaMulty = PlayerPrefs.GetInt("MultyAds");
        if (GuardaMulty == 0)
        {
            PlayerPrefs.SetInt("MultyAds", 1);
        }
        PosizionePowerUpStart = GameObject.Find("PowerUp").transform.position;
        porcodedio = PlayerPrefs.GetString("Data");
        porcodedio = porcodedio.ToString();
        // PlayerPrefs.GetString returns an empty string for a missing key, so this branch runs on
        // first launch. It grants 15 lives and 20 crystals and stamps the countdown with the
        // current time, which means the countdown has already expired.
        if (porcodedio == string.Empty)
        {
            PlayerPrefs.SetString("Data", DateTime.Now.ToString());
            Coin = 15;
            PlayerPrefs.SetInt("Coin", Coin);
            Cristal = 20;
            PlayerPrefs.SetInt("Cristal", Cristal);
            porcodedio = PlayerPrefs.GetString("Data");
        }
        GameObject GestionePlay = GameObject.Find("TowerBase");
        // The start sound plays while the "SuonoStart" key is 0 or missing.
        int Music = PlayerPrefs.GetInt("SuonoStart");
        if (Music == 0)
        {
            GestionePlay.GetComponent<PlayMultySound>().PlaySoundButton4();
        }
        MuoviCameraInt = 0;
        Consecutive = 0;
        PosizioneTelIniziale = GameObject.Find("Main Camera").transform.position;
        // Lives are reloaded from PlayerPrefs here. With more than NumeroRigenerazioneCoin lives
        // the countdown is reset to now with TicketTempo 0, so once lives drop to the threshold a
        // fresh five-minute wait starts instead of paying out for stale time.
        Coin = PlayerPrefs.GetInt("Coin");
        if (Coin > NumeroRigenerazioneCoin)
        {
            GameObject Instrad = GameObject.Find("GestisciGioco");
            Instrad.GetComponent<GestisciGame>().ReSettaCronometroVite();
        }
        Cristal = PlayerPrefs.GetInt("Cristal");
        LevelSaved = PlayerPrefs.GetInt("LevelSaved");
        // No run is active yet. GameFinish true lets AggiornaData refill lives on the start
        // screen.
        GameFinish = true;
        // Inizializza relies on PosizioneTelIniziale, captured above. SettaCronometroVite reads
        // Coin and Cristal, so both calls must stay after those values are loaded.
        Inizializza();
        SettaCronometroVite();

        ControllaMoltiplicatore();
        // Requests an interstitial at launch so that one can be ready when
        // CalcolaFaiVedereInterstitial asks to show it.
        CAMERAPORCODIO.GetComponent<GoogleMobileAdsDemoScript>().ExtRichiediInterstitial();
    }


    /// <summary>
    /// Runs each frame. It counts ad play time, ticks the life countdown, writes the lives and
    /// crystal values into their labels, advances any camera glide and handles Escape.
    /// </summary>
    void Update()
    {
        if(IsPlayng)
        {
            ContaSecondiPartitaAds += Time.deltaTime;
        }
        AggiornaData();
    
        GameObject ImpostaCoin = GameObject.Find("CanvasPlay/Coin/Value");
        ImpostaCoin.GetComponent<Text>().text = Coin.ToString();
        GameObject ImpostaCristal = GameObject.Find("CanvasPlay/Cristal/Value");
        ImpostaCristal.GetComponent<Text>().text = Cristal.ToString();
        if (MuoviCameraInt > 0)
        {
            MuoviCamera();
        }

        // Escape quits only on the second press, and only while the informative label still holds
        // the prompt text. If GestisciInformativa has replaced the text in the meantime, the next
        // press shows the prompt again.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GameObject Textual = GameObject.Find("CanvasInformative/Text");
            if (Textual.GetComponent<Text>().text == "Press again to exit")
            {
                Application.Quit();
            }
            else
            {
                Textual.GetComponent<GestisciInformativa>().InserisciTesto("Press again to exit");
            }
        }
    }

    /// <summary>
    /// Moves the camera a step per frame toward the pivot chosen by MuoviCameraInt. The base speed
    /// is 10 units per second, scaled by half the sum of the two levels that share that glide.
    /// Modes 2 and 3 also call SpostaPowerUp on every step.
    /// </summary>
    void MuoviCamera()
    {
        float speed = 10 * Time.deltaTime;
        if (MuoviCameraInt == 1)
        {
            // The level sum is halved with integer division before it scales speed, and never
            // below 1, so the first moves of a run happen too. For example, levels 3 and 4 give a
            // multiplier of 3, so the camera moves faster as the tower grows.
            speed *= Mathf.Max(1, (LivelloZ + LivelloX) / 2);
            Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, PortaTelecameraX.transform.position, speed);
            if (Camera.main.transform.position == PortaTelecameraX.transform.position)
            {
                MuoviCameraInt = 0;
            }

        }
        // Y glide (mode 2, set by AllontanaTelecameraY). With LivelloX 6 and LivelloY 5, 11 / 2
        // gives a speed factor of 5.
        if (MuoviCameraInt == 2)
        {
            SpostaPowerUp();
            speed *= Mathf.Max(1, (LivelloX + LivelloY) / 2);
            Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, PortaTelecameraY.transform.position, speed);
            if (Camera.main.transform.position == PortaTelecameraY.transform.position)
            {
                MuoviCameraInt = 0;
            }

        }
        // Z-pivot glide (mode 3, set by AllontanaTelecameraX), scaled by LivelloY and LivelloZ.
        if (MuoviCameraInt == 3)
        {
            SpostaPowerUp();
            speed *= Mathf.Max(1, (LivelloY + LivelloZ) / 2);
            Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, PortaTelecameraZ.transform.position, speed);
            if (Camera.main.transform.position == PortaTelecameraZ.transform.position)
            {
                MuoviCameraInt = 0;
            }

        }
    }

    /// <summary>
    /// Shows the remaining countdown as minutes:seconds on the lives timer label. Once the deadline
    /// has passed it clears the label and drives the refill.
    /// </summary>
    void AggiornaData()
    {
        datamaggiore = DateTime.Parse(porcodedio);
        // The difference is positive while waiting and negative once the deadline has passed.
        TimeSpan difference = datamaggiore - DateTime.Now;
        double Secondi = difference.TotalSeconds;
        // Minutes and seconds are both truncated. For 125.7 seconds left, minuti is 125 / 60 = 2
        // and ilresto is 5.7, giving secondi 5 and the label "2:05".
        int minuti = (int)Secondi;
        minuti = minuti / 60;
        double ilresto = Secondi % 60;
        int secondi = (int)ilresto;
        // With exactly 0 seconds left the label shows "0:00". Only a negative difference moves on
        // to refilling.
        if ((Secondi) >= 0)
        {
            if (secondi > 9)
            {
                GameObject CaricaTimeroutlet = GameObject.Find("CanvasPlay/Coin/Timer");
                CaricaTimeroutlet.GetComponent<Text>().text = minuti.ToString() + ":" + secondi.ToString();
            }
            else
            {
                GameObject CaricaTimeroutlet = GameObject.Find("CanvasPlay/Coin/Timer");
                CaricaTimeroutlet.GetComponent<Text>().text = minuti.ToString() + ":0" + secondi.ToString();
            }
        }
        else
        {
            GameObject CaricaTimeroutlet = GameObject.Find("CanvasPlay/Coin/Timer");
            CaricaTimeroutlet.GetComponent<Text>().text = string.Empty;
            // Runs every frame after expiry while lives are at or below the threshold and no run
            // is active. Successive calls alternate between starting a wait and paying out,
            // through the TicketTempo flag in SettaCronometroVite.
            if (Coin<= NumeroRigenerazioneCoin&&GameFinish)
            {
                SettaCronometroVite();
            }
                
        }
    }

    /// <summary>
    /// Sets the deadline to now with TicketTempo 0, in both PlayerPrefs and the field. The next
    /// SettaCronometroVite call then starts a new five-minute wait rather than granting a life.
    /// </summary>
    public void ReSettaCronometroVite()
    {
        PlayerPrefs.SetInt("TicketTempo", 0);
        PlayerPrefs.SetString("Data", DateTime.Now.ToString());
        porcodedio = DateTime.Now.ToString();
    }
    //Gestione Vite
    public void SettaCronometroVite()
    {
        // Two-phase refill keyed on "TicketTempo". An expired deadline with the ticket at 0 starts
        // a five-minute wait and sets the ticket to 1. When that wait expires with the ticket at
        // 1, the ticket goes back to 0 and lives are paid. Because porcodedio still holds the old
        // deadline after a payout, the next call starts another wait, as long as lives remain at
        // or below the threshold.
        if (Coin <= NumeroRigenerazioneCoin)
        {
            datamaggiore = DateTime.Parse(porcodedio);
            TimeSpan difference = datamaggiore - DateTime.Now;
            double Secondi = difference.TotalSeconds;
            if (Secondi <= 0)
            {
                int Polla = PlayerPrefs.GetInt("TicketTempo");
                if (Polla == 0)
                {
                    if (Coin <= NumeroRigenerazioneCoin)
                    {
                        PlayerPrefs.SetString("Data", DateTime.Now.AddMinutes(5).ToString());

                    }
                    porcodedio = DateTime.Now.AddMinutes(5).ToString();
                    PlayerPrefs.SetInt("TicketTempo", 1);
                    // When either lives or crystals are empty, the start of a wait also shows the
                    // hint text and the crystal animation.
                    if (Coin == 0 || Cristal == 0)
                    {
                        GameObject Textual = GameObject.Find("CanvasInformative/Text");
                        Textual.GetComponent<GestisciInformativa>().InserisciTesto("Wait 5 minutes to 1 life \n or follow the cristals and hearts....");
                        CreaVisualCristalInvoglia();
                    }
                       
                }
                else
                {
                    // Catch-up for a long absence: each extra life is checked against the Coin
                    // value just updated by AggiungiMoneta. With a deadline 700 seconds in the
                    // past, one life is paid, -700 + 600 gives a second, and -700 + 900 is
                    // positive, so no third. At most three lives are paid per call.
                    PlayerPrefs.SetInt("TicketTempo", 0);
                    AggiungiMoneta();
                    if ((Secondi + (10 * 60)) <= 0 && Coin <= NumeroRigenerazioneCoin)
                    {
                        AggiungiMoneta();
                    }
                    if ((Secondi + (15 * 60)) <= 0 && Coin <= NumeroRigenerazioneCoin)
                    {
                        AggiungiMoneta();
                    }

                }
            }
        }
    }

    /// <summary>
    /// Resets a run's tracking: the crystal counter, all levels, a random skybox and tower colour,
    /// and the camera and its three pivots back to the start camera position.
    /// UnityEngine.Random.Range with ints excludes the upper bound, so skyboxes 1 to 5 can be
    /// chosen.
    /// </summary>
    void Inizializza()
    {
        CrystalCount = 0;
        PortaTelecameraX = GameObject.Find("PortaTelecameraX");
        PortaTelecameraY = GameObject.Find("PortaTelecameraY");
        PortaTelecameraZ = GameObject.Find("PortaTelecameraZ");

        LivelloMax = 0;
        LivelloX = 0;
        LivelloZ = 0;
        LivelloY = 0;
        gameObject.GetComponent<SkyboxChanger>().ChangeSkybox(UnityEngine.Random.Range(1,6));
        GameObject Telecamera = GameObject.Find("Main Camera");
        Telecamera.transform.position = PosizioneTelIniziale;
        PortaTelecameraX.transform.position = PosizioneTelIniziale;
        PortaTelecameraY.transform.position = PosizioneTelIniziale;
        PortaTelecameraZ.transform.position = PosizioneTelIniziale;
        GameObject MiaChiesa = GameObject.Find("TowerBase");
        Color RandomColor =new Color(UnityEngine.Random.value, UnityEngine.Random.value, UnityEngine.Random.value,1);
        MiaChiesa.GetComponent<Renderer>().material.color = RandomColor;
    }

    /// <summary>
    /// Shows and enables the Spin canvas only while "ActiveCrazyMode" is 0 or missing.
    /// DisabilitaSpinButton below hides it unconditionally.
    /// </summary>
    public void AbilitaSpinButton()
    {
        int GuardaDerDoor = PlayerPrefs.GetInt("ActiveCrazyMode");
        if (GuardaDerDoor == 0)
        {
            GameObject CordinateSpin = GameObject.Find("CanvasPlay/Spin");
            CordinateSpin.GetComponent<CanvasGroup>().alpha = 1;
            CordinateSpin.GetComponent<CanvasGroup>().interactable = true;
            CordinateSpin.GetComponent<CanvasGroup>().blocksRaycasts = true;
        }
    }

    public void DisabilitaSpinButton()
    {
        GameObject CordinateSpin = GameObject.Find("CanvasPlay/Spin");
        CordinateSpin.GetComponent<CanvasGroup>().alpha = 0;
        CordinateSpin.GetComponent<CanvasGroup>().interactable = false;
        CordinateSpin.GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    /// <summary>
    /// Adds the run's LivelloMax to the stored experience. The prior total is kept first under
    /// "ExperiencePrecedente", so the total before this run stays readable.
    /// </summary>
    public void AggiungiEXP()
    {
        int GuardaEXP = PlayerPrefs.GetInt("Experience");
        PlayerPrefs.SetInt("ExperiencePrecedente", GuardaEXP);
        int ValoreAggiunta = LivelloMax;
        GuardaEXP = GuardaEXP + ValoreAggiunta;
        PlayerPrefs.SetInt("Experience", GuardaEXP);
        // A missing key reads as 0. The unlock fires only when the key holds 0 and experience
        // reaches 30, and the flag is set to 1 first so it runs once.
        int GuardaSbloccoZero = PlayerPrefs.GetInt("SblocchiExp", 0);
        if (GuardaSbloccoZero == 0 && GuardaEXP >= 30)
        {
            PlayerPrefs.SetInt("SblocchiExp", 1);
            int SblocchiExp;
            SblocchiExp = 1;
            GestisciSblocco(SblocchiExp);
            // Alongside the unlock canvas, the first experience unlock sets the two extra skybox
            // keys.
            PlayerPrefs.SetInt("ExtraSkyBoxPlanet", 1);
            PlayerPrefs.SetInt("ExtraSkyBox", 2);

        }
    }
    /// <summary>
    /// Instantiate appends "(Clone)" to the name, so finding "CanvasUnlocked(Clone)" keeps a second
    /// unlock canvas from stacking on the first.
    /// </summary>
    public void GestisciSblocco(int stato)
    {
        GameObject Textual = GameObject.Find("CanvasUnlocked(Clone)");
        if (!Textual)
        {
            GameObject Textuali = Resources.Load<GameObject>("CanvasUnlocked");
            GameObject TXT = Instantiate(Textuali);
        }
    }

    /// <summary>
    /// Shows an interstitial when ads are not removed ("Noads" 0) and enough play time has built
    /// up. A false argument replaces the in-memory count with the saved one, while GameOver passes
    /// true to keep the time counted in Update. For example, 550 saved seconds plus a 70-second run
    /// gives 620, which is at least 600, so the ad shows.
    /// </summary>
    public void CalcolaFaiVedereInterstitial(bool porcamadona)
    {
        int CalcolaVisualizzazione = PlayerPrefs.GetInt("Noads");
        if (CalcolaVisualizzazione == 0)
        {
            if (!porcamadona)
            {
                ContaSecondiPartitaAds = PlayerPrefs.GetFloat("ContaSecondiPartitaAds");

            }
            if (ContaSecondiPartitaAds>= SecondiPartitaAds||FirstDayPlay)
            {
                CAMERAPORCODIO.GetComponent<GoogleMobileAdsDemoScript>().ExtShowInterstitial();
                int Visualizzato = PlayerPrefs.GetInt("VisualizzatoAds");
                // The counter restarts only when "VisualizzatoAds" is 1. Otherwise the accumulated
                // time is kept and saved, so the next check tries again.
                if (Visualizzato == 1)
                {
                    ContaSecondiPartitaAds = 0;
                }

                Debug.Log("Visualizzatainterstatial");
            }
            PlayerPrefs.SetFloat("ContaSecondiPartitaAds", ContaSecondiPartitaAds);
        }
        
    }

    /// <summary>
    /// Ends a run. The order matters: the ad check uses the in-memory play time, AggiungiEXP and
    /// the camera pull-back read LivelloMax before the best level is compared, and the game-over
    /// canvas, Spin button and tile are handled in between.
    /// </summary>
    public void GameOver(GameObject Mattonella)
    {
        CalcolaFaiVedereInterstitial(true) ;

        AggiungiEXP();
        GameObject Livello = GameObject.Find("CanvasPlay/Level");
        Livello.GetComponent<CanvasGroup>().alpha = 0;
        GameObject LivelloSfondo = GameObject.Find("CanvasPlay/LevelSfondo");
        LivelloSfondo.GetComponent<CanvasGroup>().alpha = 0;
        AllontanaTelecameraGameOver();
        GameObject GameOvero = GameObject.Find("CanvasGameOver");
        GameOvero.GetComponent<CanvasGroup>().alpha = 1;
        GameOvero.GetComponent<CanvasGroup>().interactable = true;
        GameOvero.GetComponent<CanvasGroup>().blocksRaycasts = true;
        GameOvero.GetComponentInChildren<GestisciExporcamadonna>().FinePartita();
        DisabilitaSpinButton();
        Destroy(Mattonella);
        GameFinish = true;
        GameFinish = true;
        GameFinish = true;
        GameFinish = true;
        GameFinish = true;
        Debug.Log(LevelSaved);
        // A new best is saved and shown as "Best = N". Otherwise the run's level is shown above
        // the stored best.
        if (LivelloMax > LevelSaved)
        {
            PlayerPrefs.SetInt("LevelSaved", LivelloMax);
            
            GameObject LivelloBest = GameObject.Find("CanvasPlay/Level");

            LevelSaved = LivelloMax;
            GameOvero.GetComponentInChildren<Text>().text = "Best = " + LevelSaved;
        }
        else
        {
            GameOvero.GetComponentInChildren<Text>().text = LivelloMax + "\n Best = " + LevelSaved;
        }
        GetComponent<GestisciObbiettiviGiornalieri>().ControllaObbiettivoGiornaliero();

    }

    /// <summary>
    /// Steps the main pivot one unit back along its own local z axis.
    /// </summary>
    public void AllontanaTelecamera()
    {
        GameObject TelecameraPrt = GameObject.Find("PortaTelecameraMain");
        TelecameraPrt.transform.Translate(0, 0, -1f, Space.Self);
    }

    public void PulisciArena()
    {

    }
    /// <summary>
    /// Saves the difficulty as an int. AvviaPartita writes a float under the same key, and NextCube
    /// reads that float with GetFloat.
    /// </summary>
    public void SettaDifficolta(int Difficolta)
    {
        PlayerPrefs.SetInt("Difficolta", Difficolta);
    }

    /// <summary>
    /// Starts a run when at least one life remains. It spends the life, hides the start and
    /// game-over canvases and has the AggiungiCubo component spawn the first tile. Difficulty 0
    /// flags PressioneSpin and leaves the Spin button hidden. Difficulties 2 and 3 set the time
    /// scale to 1.3 and 2, and other values leave the time scale as it was.
    /// </summary>
    public void AvviaPartita(float Difficulty)
    {
        PlayerPrefs.SetFloat("Difficolta", Difficulty);
        GameObject M = GameObject.Find("TowerBase");
        // Cleared before the life check. The no-lives branch below sets it back to true so that
        // the countdown can refill lives again.
        GameFinish = false;
        Color RandomColor = new Color(UnityEngine.Random.value, UnityEngine.Random.value, UnityEngine.Random.value,1);
        M.GetComponent<Renderer>().material.color = RandomColor;
        gameObject.GetComponent<SkyboxChanger>().ChangeSkybox(UnityEngine.Random.Range(1,6));
        int HaiCoin = Coin;
        if (HaiCoin > 0)
        {
            IsPlayng = true;
            ContaSecondiPartitaAds = PlayerPrefs.GetFloat("ContaSecondiPartitaAds");
            int GuardaporcododieND = PlayerPrefs.GetInt("MissionNumPartiteConsecutive");
            GuardaporcododieND += 1;
            PlayerPrefs.SetInt("MissionNumPartiteConsecutive", GuardaporcododieND);

            SpendiMoneta();

            // Sends an analytics event with the saved best level and the lives and crystals left
            // after spending.
            Dictionary<string, object> DatiPartita = new Dictionary<string, object>();
            DatiPartita.Add("livello", LevelSaved);
            DatiPartita.Add("vite", Coin);
            DatiPartita.Add("cristalli", Cristal);
            UnityEngine.Analytics.Analytics.CustomEvent("AvviataPartita", DatiPartita);
            GameObject Mattonella = Resources.Load<GameObject>("MattonellaX");
            GameObject Start = GameObject.Find("CanvasStart");
            GameObject GameOver = GameObject.Find("CanvasGameOver");
            Start.GetComponent<CanvasGroup>().alpha = 0;
            Start.GetComponent<CanvasGroup>().interactable = false;
            Start.GetComponent<CanvasGroup>().blocksRaycasts = false;
            GameOver.GetComponent<CanvasGroup>().alpha = 0;
            GameOver.GetComponent<CanvasGroup>().interactable = false;
            GameOver.GetComponent<CanvasGroup>().blocksRaycasts = false;
            GameFinish = false;
            M.GetComponent<AggiungiCubo>().CreaMattonellaZ();
            if (Difficulty != 0)
            {
                AbilitaSpinButton();
            }

            if (Difficulty == 0)
            {
                GameObject Shank = GameObject.Find("PowerUp");
                Shank.GetComponent<GestisciPowerUp>().PressioneSpin = true;
            }

            if (Difficulty == 2)
            {
                    GameObject.Find("PowerUp").GetComponent<GestisciPowerUp>().SpeedGameNormal = 1.3f;
                Time.timeScale = GameObject.Find("PowerUp").GetComponent<GestisciPowerUp>().SpeedGameNormal;
            }

            if (Difficulty == 3)
            {
                GameObject.Find("PowerUp").GetComponent<GestisciPowerUp>().SpeedGameNormal = 2f;
                Time.timeScale = GameObject.Find("PowerUp").GetComponent<GestisciPowerUp>().SpeedGameNormal;
            }


        }
        else
        {
            // With no lives, no run starts. The player instead sees the wait hint and the crystal
            // animation.
            GameFinish = true;
            GameObject Textual = GameObject.Find("CanvasInformative/Text");
            int GuardaporcododioMULTYPOORCODIO = PlayerPrefs.GetInt("MultyAds");
            Textual.GetComponent<GestisciInformativa>().InserisciTesto("Wait 5 minutes to 1 life \n or follow the cristals and hearts....");
            CreaVisualCristalInvoglia();
        }
    }

    /// <summary>
    /// Forwards to AutoPiazzaCubo.
    /// </summary>
    public void Diomerda()
    {
        AutoPiazzaCubo();
    }

    /// <summary>
    /// Loads the prefab named QualeMike from a Resources folder, creates an instance at PosMike and
    /// returns it.
    /// </summary>
    public GameObject CreaMike(Vector3 PosMike,string QualeMike)
    {
        GameObject Mattonella = Resources.Load<GameObject>(QualeMike);
        GameObject Instanziato = Instantiate(Mattonella) as GameObject;
        Instanziato.transform.position = PosMike;

        return Instanziato;
    }

    /// <summary>
    /// Power-up that lifts the current tile by 4 along its axis. It spawns a character prefab at
    /// the last placed tile, or at a fallback spot when there is none. It then adds 4 to that
    /// adder's Altezza and the matching level, retargets the camera and places the tile at once
    /// through AutoPiazzaCubo.
    /// </summary>
    public void SaliMike()
    {
        GameObject SoundPlayer = GameObject.Find("TowerBase");
        SoundPlayer.GetComponent<PlayMultySound>().PlaySoundButton3();
        int altezza = 4;
        GameObject Base = GameObject.Find("TowerBase");
        GameObject player;
        Vector3 Posdopo;
        GameObject PostoGioco = GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().MattonellaAttuale;
        switch (PostoGioco.name)
        {
            case "MattonellaX(Clone)":
                if (Base.GetComponent<AggiungiCuboX>().MattPrec != null)
                {
              
                    player = CreaMike(Base.GetComponent<AggiungiCuboX>().MattPrec.transform.position, "chr_MikeZ");
                }
                else
                {
                    Vector3 QuestoCazzoDottoDiDio = MattonellaAttuale.transform.position;
                    // Fallback spawn when no tile has been placed on this axis. For a tile at z 8,
                    // which is beyond 5.5, the character goes half a unit behind it at z 7.5. For
                    // a tile at z 3 it goes to the fixed point (0, 5, 5).
                    if (QuestoCazzoDottoDiDio.z > 5.5)
                    {
                        player = CreaMike(new Vector3(0, 5, MattonellaAttuale.transform.position.z - 0.5f), "chr_MikeZ");
                    }
                    else
                    {
                        player = CreaMike(new Vector3(0, 5, 5), "chr_MikeZ");
                    }
                }

                // The tile moves 4 units further along z. A tile at z 3 ends at z 7 and LivelloZ
                // rises by 4, which can skip past an exact multiple of ten checked by the NextCube
                // speed-up.
                Posdopo = new Vector3(PostoGioco.transform.position.x, PostoGioco.transform.position.y, PostoGioco.transform.position.z + altezza);
                Base.GetComponent<AggiungiCuboX>().Altezza += altezza;
                LivelloZ += altezza;
                AllontanaTelecameraZ();
                break;
            case "MattonellaY(Clone)":
                if (Base.GetComponent<AggiungiCuboY>().MattPrec != null)
                {
                    player = CreaMike(Base.GetComponent<AggiungiCuboY>().MattPrec.transform.position, "chr_MikeY");
                }
                else
                {
                    Vector3 QuestoCazzoDottoDiDio = MattonellaAttuale.transform.position;
                    if (QuestoCazzoDottoDiDio.y > 10.5)
                    {
                        player = CreaMike(new Vector3(0, MattonellaAttuale.transform.position.y - 0.5f, 0), "chr_MikeY");
                    }
                    else
                    {
                        player = CreaMike(new Vector3(0, 10, 0), "chr_MikeY");
                    }

                }
                Posdopo = new Vector3(PostoGioco.transform.position.x, PostoGioco.transform.position.y + altezza, PostoGioco.transform.position.z);
                Base.GetComponent<AggiungiCuboY>().Altezza += altezza;
                LivelloY += altezza;
                AllontanaTelecameraY();
                break;
            case "MattonellaZ(Clone)":
                if (Base.GetComponent<AggiungiCubo>().MattPrec != null)
                {
                    player = CreaMike(Base.GetComponent<AggiungiCubo>().MattPrec.transform.position, "chr_MikeX");
                }
                else
                {
                    Vector3 QuestoCazzoDottoDiDio = MattonellaAttuale.transform.position;
                    if (QuestoCazzoDottoDiDio.x > 5.5)
                    {
                        player = CreaMike(new Vector3(QuestoCazzoDottoDiDio.x - 0.5f, 5, 0), "chr_MikeX");
                    }
                    else
                    {
                        player = CreaMike(new Vector3(5, 5, 0), "chr_MikeX");
                    }
                }

                Posdopo = new Vector3(PostoGioco.transform.position.x + altezza, PostoGioco.transform.position.y, PostoGioco.transform.position.z);
                Base.GetComponent<AggiungiCubo>().Altezza += altezza;
                LivelloX += altezza;
                AllontanaTelecameraX();
                break;
            default:
                Posdopo = new Vector3(PostoGioco.transform.position.x, PostoGioco.transform.position.y + altezza, PostoGioco.transform.position.z);
                player = CreaMike(Base.GetComponent<AggiungiCuboX>().MattPrec.transform.position, "chr_Mike");
                break;
        }
        PostoGioco.transform.position = Posdopo;
        AutoPiazzaCubo();

    }

    /// <summary>
    /// Snaps the moving tile's sliding coordinate onto the last placed tile on its axis, or onto 0
    /// when none exists. It then clears BigTap's Cliccato flag and hands the tile to NextCube with
    /// 0, 1 or 2 for X, Y or Z tiles. A tile with any other name is left untouched.
    /// </summary>
    public void AutoPiazzaCubo()
    {
        GameObject Base = GameObject.Find("TowerBase");
        GameObject PostoGioco = GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().MattonellaAttuale;
        switch (PostoGioco.name)
        {
            case "MattonellaX(Clone)":
                if (Base.GetComponent<AggiungiCuboX>().MattPrec != null)
                {
                    // MattonellaX tiles are aligned on x. The Y and Z branches below align on z
                    // instead.
                    PostoGioco.transform.position = new Vector3(Base.GetComponent<AggiungiCuboX>().MattPrec.transform.position.x, PostoGioco.transform.position.y, PostoGioco.transform.position.z);
                }
                else
                {
                    PostoGioco.transform.position = new Vector3(0, PostoGioco.transform.position.y, PostoGioco.transform.position.z);
                }
                GameObject Instrad = GameObject.Find("GestisciGioco");
                GameObject T = GameObject.Find("CanvasPlay/BigTap");
                T.GetComponent<ProprietaBottone>().Cliccato = false;
                Instrad.GetComponent<GestisciGame>().NextCube(0, PostoGioco);
                break;
            case "MattonellaY(Clone)":
                if (Base.GetComponent<AggiungiCuboY>().MattPrec != null)
                {
                    PostoGioco.transform.position = new Vector3(PostoGioco.transform.position.x, PostoGioco.transform.position.y, Base.GetComponent<AggiungiCuboY>().MattPrec.transform.position.z);
                }
                else
                {
                    PostoGioco.transform.position = new Vector3(PostoGioco.transform.position.x, PostoGioco.transform.position.y, 0);
                }
                Instrad = GameObject.Find("GestisciGioco");
                 T = GameObject.Find("CanvasPlay/BigTap");
                T.GetComponent<ProprietaBottone>().Cliccato = false;
                Instrad.GetComponent<GestisciGame>().NextCube(1, PostoGioco);
                break;
            case "MattonellaZ(Clone)":
                if (Base.GetComponent<AggiungiCubo>().MattPrec != null)
                {
                    PostoGioco.transform.position = new Vector3(PostoGioco.transform.position.x, PostoGioco.transform.position.y, Base.GetComponent<AggiungiCubo>().MattPrec.transform.position.z);
                }
                else
                {
                    PostoGioco.transform.position = new Vector3(PostoGioco.transform.position.x, PostoGioco.transform.position.y, 0);
                }
                Instrad = GameObject.Find("GestisciGioco");
                 T = GameObject.Find("CanvasPlay/BigTap");
                T.GetComponent<ProprietaBottone>().Cliccato = false;
                Instrad.GetComponent<GestisciGame>().NextCube(2, PostoGioco);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Power-up that shifts the last placed tile of every axis forward by Salita along that axis.
    /// With tipoingrandimento 1 it also moves the current tile and retargets the camera. Altezza
    /// receives the full float, but each level only gets the value truncated to an int: a Salita of
    /// 2.5 adds 2.5 to Altezza and 2 to the level.
    /// </summary>
    public void SaliCubi(float Salita,int tipoingrandimento)
    {
        GameObject SoundPlayer = GameObject.Find("TowerBase");
        SoundPlayer.GetComponent<PlayMultySound>().PlaySoundButton3();
        GameObject Base = GameObject.Find("TowerBase");
        Vector3 Posdopo;
        if (tipoingrandimento == 1)
        {
            GameObject PostoGioco = GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().MattonellaAttuale;
            switch (PostoGioco.name)
            {
                case "MattonellaX(Clone)":
                    AllontanaTelecameraX();
                    Posdopo = new Vector3(PostoGioco.transform.position.x, PostoGioco.transform.position.y, PostoGioco.transform.position.z + Salita);
                    break;
                case "MattonellaY(Clone)":
                    Posdopo = new Vector3(PostoGioco.transform.position.x, PostoGioco.transform.position.y + Salita, PostoGioco.transform.position.z);
                    AllontanaTelecameraY();
                    break;
                case "MattonellaZ(Clone)":
                    AllontanaTelecameraZ();
                    Posdopo = new Vector3(PostoGioco.transform.position.x + Salita, PostoGioco.transform.position.y, PostoGioco.transform.position.z);
                    break;
                default:
                    Posdopo = new Vector3(PostoGioco.transform.position.x, PostoGioco.transform.position.y + Salita, PostoGioco.transform.position.z);
                    break;
            }
            PostoGioco.transform.position = Posdopo;
        }
        // Unlike IngrandisciCubi, each adder's Altezza and level grow even when that axis has no
        // placed tile yet.
        if (Base.GetComponent<AggiungiCubo>().MattPrec != null)
        {
            Posdopo = new Vector3(Base.GetComponent<AggiungiCubo>().MattPrec.transform.position.x + Salita, Base.GetComponent<AggiungiCubo>().MattPrec.transform.position.y, Base.GetComponent<AggiungiCubo>().MattPrec.transform.position.z);
            Base.GetComponent<AggiungiCubo>().MattPrec.transform.position = Posdopo;
            Base.GetComponent<AggiungiCubo>().Altezza += Salita;
            LivelloX += (int)Salita;
        }
        else
        {
            Base.GetComponent<AggiungiCubo>().Altezza += Salita;
            LivelloX += (int)Salita;
        }


        if (Base.GetComponent<AggiungiCuboY>().MattPrec != null)
        {
            Posdopo = new Vector3(Base.GetComponent<AggiungiCuboY>().MattPrec.transform.position.x, Base.GetComponent<AggiungiCuboY>().MattPrec.transform.position.y + Salita, Base.GetComponent<AggiungiCuboY>().MattPrec.transform.position.z);
            Base.GetComponent<AggiungiCuboY>().MattPrec.transform.position = Posdopo;
            Base.GetComponent<AggiungiCuboY>().Altezza += Salita;
            LivelloY += (int)Salita;
        }
        else
        {
            Base.GetComponent<AggiungiCuboY>().Altezza += Salita;
            LivelloY += (int)Salita;
        }
        if (Base.GetComponent<AggiungiCuboX>().MattPrec != null)
        {
            Posdopo = new Vector3(Base.GetComponent<AggiungiCuboX>().MattPrec.transform.position.x, Base.GetComponent<AggiungiCuboX>().MattPrec.transform.position.y, Base.GetComponent<AggiungiCuboX>().MattPrec.transform.position.z + Salita);
            Base.GetComponent<AggiungiCuboX>().MattPrec.transform.position = Posdopo;
            Base.GetComponent<AggiungiCuboX>().Altezza += Salita;
            LivelloZ += (int)Salita;
        }
        else
        {
            Base.GetComponent<AggiungiCuboX>().Altezza += Salita;
            LivelloZ += (int)Salita;
        }
    }

    /// <summary>
    /// Grows the current tile's local z scale by Ingrandimento, then grows the matching adder's
    /// last tile and size value. The name branch maps X, Y and Z tiles to AggiungiCuboX,
    /// AggiungiCuboY and AggiungiCubo.
    /// </summary>
    public void IngrandisciSingoloCubo(float Ingrandimento)
    {
        Vector3 Posdopo;
        GameObject SoundPlayer = GameObject.Find("TowerBase");
        SoundPlayer.GetComponent<PlayMultySound>().PlaySoundButton3();
        GameObject Inflated = GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().MattonellaAttuale;
        Posdopo = new Vector3(Inflated.transform.localScale.x, Inflated.transform.localScale.y, Inflated.transform.localScale.z + Ingrandimento);
        Inflated.transform.localScale = Posdopo;
        GameObject Base = GameObject.Find("TowerBase");
        switch (Inflated.name)
        {
            case "MattonellaX(Clone)":
                Base.GetComponent<AggiungiCuboX>().DimensioneMattonella += Ingrandimento;
                if (Base.GetComponent<AggiungiCuboX>().MattPrec != null)
                {
                    Posdopo = new Vector3(Base.GetComponent<AggiungiCuboX>().MattPrec.transform.localScale.x, Base.GetComponent<AggiungiCuboX>().MattPrec.transform.localScale.y, Base.GetComponent<AggiungiCuboX>().MattPrec.transform.localScale.z + Ingrandimento);
                    Base.GetComponent<AggiungiCuboX>().MattPrec.transform.localScale = Posdopo;
                    Base.GetComponent<AggiungiCuboX>().DimensioneMattonella += Ingrandimento;
                }

                break;
            case "MattonellaY(Clone)":
                Base.GetComponent<AggiungiCuboY>().DimensioneMattonella += Ingrandimento;
                if (Base.GetComponent<AggiungiCuboY>().MattPrec != null)
                {
                    Posdopo = new Vector3(Base.GetComponent<AggiungiCuboY>().MattPrec.transform.localScale.x, Base.GetComponent<AggiungiCuboY>().MattPrec.transform.localScale.y, Base.GetComponent<AggiungiCuboY>().MattPrec.transform.localScale.z + Ingrandimento);
                    Base.GetComponent<AggiungiCuboY>().MattPrec.transform.localScale = Posdopo;
                    Base.GetComponent<AggiungiCuboY>().DimensioneMattonella += Ingrandimento;
                }
                break;
            case "MattonellaZ(Clone)":
                Base.GetComponent<AggiungiCubo>().DimensioneMattonella += Ingrandimento;
                if (Base.GetComponent<AggiungiCubo>().MattPrec != null)
                {
                    Posdopo = new Vector3(Base.GetComponent<AggiungiCubo>().MattPrec.transform.localScale.x, Base.GetComponent<AggiungiCubo>().MattPrec.transform.localScale.y, Base.GetComponent<AggiungiCubo>().MattPrec.transform.localScale.z + Ingrandimento);
                    Base.GetComponent<AggiungiCubo>().MattPrec.transform.localScale = Posdopo;
                    Base.GetComponent<AggiungiCubo>().DimensioneMattonella += Ingrandimento;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Grows the local z scale of the last placed tile on every axis, and the matching
    /// DimensioneMattonella, by Ingrandimento. Adders with no placed tile are skipped. NextCube
    /// passes tipoingrandimento 0 so that the tile about to be destroyed is not scaled.
    /// </summary>
    public void IngrandisciCubi(float Ingrandimento, int tipoingrandimento)
    {
        GameObject SoundPlayer = GameObject.Find("TowerBase");
        SoundPlayer.GetComponent<PlayMultySound>().PlaySoundButton3();
        GameObject Base = GameObject.Find("TowerBase");
        Vector3 Posdopo;
        if (tipoingrandimento == 1)
        {
            GameObject Mattonella = GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().MattonellaAttuale;
            Posdopo = new Vector3(Mattonella.transform.localScale.x, Mattonella.transform.localScale.y, Mattonella.transform.localScale.z + Ingrandimento);
            Mattonella.transform.localScale = Posdopo;
        }
        if (Base.GetComponent<AggiungiCubo>().MattPrec != null)
        {
            Posdopo = new Vector3(Base.GetComponent<AggiungiCubo>().MattPrec.transform.localScale.x, Base.GetComponent<AggiungiCubo>().MattPrec.transform.localScale.y, Base.GetComponent<AggiungiCubo>().MattPrec.transform.localScale.z + Ingrandimento);
            Base.GetComponent<AggiungiCubo>().MattPrec.transform.localScale = Posdopo;
            Base.GetComponent<AggiungiCubo>().DimensioneMattonella += Ingrandimento;
        }

        if (Base.GetComponent<AggiungiCuboY>().MattPrec != null)
        {
            Posdopo = new Vector3(Base.GetComponent<AggiungiCuboY>().MattPrec.transform.localScale.x, Base.GetComponent<AggiungiCuboY>().MattPrec.transform.localScale.y, Base.GetComponent<AggiungiCuboY>().MattPrec.transform.localScale.z + Ingrandimento);
            Base.GetComponent<AggiungiCuboY>().MattPrec.transform.localScale = Posdopo;
            Base.GetComponent<AggiungiCuboY>().DimensioneMattonella += Ingrandimento;
        }
        if (Base.GetComponent<AggiungiCuboX>().MattPrec != null)
        {
            Posdopo = new Vector3(Base.GetComponent<AggiungiCuboX>().MattPrec.transform.localScale.x, Base.GetComponent<AggiungiCuboX>().MattPrec.transform.localScale.y, Base.GetComponent<AggiungiCuboX>().MattPrec.transform.localScale.z + Ingrandimento);
            Base.GetComponent<AggiungiCuboX>().MattPrec.transform.localScale = Posdopo;
            Base.GetComponent<AggiungiCuboX>().DimensioneMattonella += Ingrandimento;
        }
    }

    /// <summary>
    /// Resets the main pivot, backs it away 2.5 units per level along its own -z and snaps the
    /// camera there without gliding. With LivelloMax 12 the pivot moves back 30 units.
    /// </summary>
    public void AllontanaTelecameraGameOver()
    {
        GameObject TelecameraPrt = GameObject.Find("PortaTelecameraMain");
        TelecameraPrt.transform.position = PosizioneTelIniziale;
        TelecameraPrt.transform.Translate(0, 0, -LivelloMax * 2.5f, Space.Self);
        Camera.main.transform.position = TelecameraPrt.transform.position;
    }


    void SpostaPowerUp()
    {
    }

    /// <summary>
    /// Sets the PortaTelecameraX field's pivot to the start point plus (LivelloX, 0, z of the last
    /// AggiungiCubo tile), lowered by 2, and starts glide mode 1.
    /// </summary>
    public void AllontanaTelecameraZ()
    {
        PortaTelecameraX.transform.position = PortaTelecameraStart;
        GameObject Resource = GameObject.Find("TowerBase").GetComponent<AggiungiCubo>().MattPrec;
        if (Resource != null)
        {
            PortaTelecameraX.transform.Translate(LivelloX,0, Resource.transform.position.z, Space.World);
        }
        else
        {
            PortaTelecameraX.transform.Translate(LivelloX, 0,0, Space.World);
        }
        PortaTelecameraX.transform.Translate(0, -2, 0, Space.World);
        MuoviCameraInt = 1;
    }
    /// <summary>
    /// Targets the pivot named "PortaTelecameraY" at the start point plus (0, LivelloY, z of the
    /// last AggiungiCuboY tile) and starts glide mode 2. Once LivelloY passes 5, the target is
    /// raised 3 more units.
    /// </summary>
    public void AllontanaTelecameraY()
    {
        GameObject TelecameraPrt = GameObject.Find("PortaTelecameraY");
        TelecameraPrt.transform.position = PortaTelecameraStart;
        GameObject Resource = GameObject.Find("TowerBase").GetComponent<AggiungiCuboY>().MattPrec;
        if (Resource != null)
        {
            TelecameraPrt.transform.Translate(0, LivelloY, Resource.transform.position.z, Space.World);
        }
        else
        {
            TelecameraPrt.transform.Translate(0, LivelloY, 0, Space.World);
        }
        if (LivelloY > 5)
        {

            TelecameraPrt.transform.Translate(0, 3, 0, Space.World);
        }
        MuoviCameraInt = 2;
    }
    /// <summary>
    /// Targets the pivot named "PortaTelecameraZ", the object that glide mode 3 follows. The target
    /// is the start point plus (x of the last AggiungiCuboX tile, 0, LivelloZ), lowered by 2.
    /// </summary>
    public void AllontanaTelecameraX()
    {
        GameObject TelecameraPrt = GameObject.Find("PortaTelecameraZ");
        TelecameraPrt.transform.position = PortaTelecameraStart;
        GameObject Resource = GameObject.Find("TowerBase").GetComponent<AggiungiCuboX>().MattPrec;
        if (Resource != null)
        {
            float ComeSefosseLSD = Resource.transform.position.x;
            TelecameraPrt.transform.Translate(ComeSefosseLSD, 0, LivelloZ, Space.World);
        }
        else
        {
            TelecameraPrt.transform.Translate(0, 0, LivelloZ, Space.World);
        }
        TelecameraPrt.transform.Translate(0, -2, 0, Space.World);
        MuoviCameraInt = 3;
    }

    /// <summary>
    /// Coroutine that prints the time before and after a one-second wait.
    /// </summary>
    IEnumerator PORCODIO()
    {
        print("PRIMAPORCODIO = " + Time.time);
        yield return new WaitForSeconds(1);
        print("doporchiddio = " + Time.time);
    }

    /// <summary>
    /// Destroys the tutorial guide canvas clone if one exists.
    /// </summary>
    public void PulisciTutorial()
    {
        if (GameObject.Find("CanvasGuidaRcodio(Clone)"))
        {
          
            Destroy(GameObject.Find("CanvasGuidaRcodio(Clone)"));
        }
    }

    /// <summary>
    /// Also removes the TutorialInterattivo component from the tile of each axis that
    /// GameObject.Find returns, if that tile has one.
    /// </summary>
    public void PulisciTutorialPowerUp()
    {
        if (GameObject.Find("CanvasGuidaRcodio(Clone)"))
        {
            Destroy(GameObject.Find("CanvasGuidaRcodio(Clone)"));
        }

        if (GameObject.Find("MattonellaZ(Clone)"))
        {
            if (GameObject.Find("MattonellaZ(Clone)").GetComponent<TutorialInterattivo>())
            {
                Destroy(GameObject.Find("MattonellaZ(Clone)").GetComponent<TutorialInterattivo>());
            }
        }
        if (GameObject.Find("MattonellaY(Clone)"))
        {
            if (GameObject.Find("MattonellaY(Clone)").GetComponent<TutorialInterattivo>())
            {
                Destroy(GameObject.Find("MattonellaY(Clone)").GetComponent<TutorialInterattivo>());
            }
        }
        if (GameObject.Find("MattonellaX(Clone)"))
        {
            if (GameObject.Find("MattonellaX(Clone)").GetComponent<TutorialInterattivo>())
            {
                Destroy(GameObject.Find("MattonellaX(Clone)").GetComponent<TutorialInterattivo>());
            }
        }
    }

    /// <summary>
    /// Handles each placed tile. It advances the power-up turn, stops the tile through its axis
    /// adder and, while the run goes on, retargets the camera, raises the level and spawns the next
    /// tile. It then updates LivelloMax, applies the speed-up every ten levels, refreshes the level
    /// labels and destroys the tile passed in.
    /// </summary>
    public void NextCube(int stato, GameObject Mattonella)
    {
        PulisciTutorial();
        GameObject PowerUp = GameObject.Find("PowerUp");
        PowerUp.GetComponent<GestisciPowerUp>().NextTurnPowerUp();
        CrystalCount += 1;

        // The counter goes 1 to 6 and then resets, so every sixth call awards a crystal together
        // with its pop-up effect.
        if (CrystalCount >= 6)
        {
            AggiungiCristal(1);

            CrystalCount = 0;
        }



        int Treaggio = 2;
         GameObject Base = GameObject.Find("TowerBase");
        switch (stato)
        {
            //Muove la telecamera al giusto x,y,z e ferma la mattonella
            case 0:
                // The stop call always runs. The following steps are skipped when GameFinish is
                // true once it returns.
                bool Porcodio = Base.GetComponent<AggiungiCuboX>().FermaMattonellaX(Mattonella);
                if (GameFinish == false)
                {
                    GameObject Instrad = GameObject.Find("GestisciGioco");
                    Instrad.GetComponent<GestisciGame>().AllontanaTelecameraX();

                    LivelloZ += 1;

                    // A false result turns the stack to the next axis (X tiles lead to Z, Z to Y,
                    // Y to X) and breaks the streak. A true result keeps the same axis and extends
                    // the streak.
                    if (Porcodio == false)
                    {
                        Base.GetComponent<AggiungiCubo>().CreaMattonellaZ();
                        Base.GetComponent<PlayMultySound>().PlaySoundButton1();
                        Consecutive = 0;
                    }
                    else
                    {
                        Consecutive += 1;
                        // With Treaggio 2, the third and later true results in a row count as
                        // PERFECT and grow every placed tile by 1. For example, results true,
                        // true, true give Consecutive 1, 2 and 3, and only the third passes.
                        if (Consecutive > Treaggio)
                        {
                            IngrandisciCubi(1 * 1f, 0);
                            CreaGood(Mattonella,1);
                        }
                        else
                        {
                            Base.GetComponent<PlayMultySound>().PlaySoundButton2();
                            CreaGood(Mattonella, 0);
                        }
                        Base.GetComponent<AggiungiCuboX>().CreaMattonellaX();
                    }
                }
                break;
            case 1:
                Porcodio = Base.GetComponent<AggiungiCuboY>().FermaMattonellaY(Mattonella);
                if (GameFinish == false)
                {
                    GameObject Instrad = GameObject.Find("GestisciGioco");
                    Instrad.GetComponent<GestisciGame>().AllontanaTelecameraY();

                    LivelloY += 1;

                    if (Porcodio == false)
                    {
                        Base.GetComponent<PlayMultySound>().PlaySoundButton1();
                        Base.GetComponent<AggiungiCuboX>().CreaMattonellaX();
                        Consecutive = 0;
                    }
                    else
                    {
                        Consecutive += 1;
                        if (Consecutive > Treaggio)
                        {
                            IngrandisciCubi(1 * 1f, 0);
                            CreaGood(Mattonella, 1);
                        }
                        else
                        {
                            Base.GetComponent<PlayMultySound>().PlaySoundButton2();
                            CreaGood(Mattonella, 0);
                        }
                        Base.GetComponent<AggiungiCuboY>().CreaMattonellaY();
                    }
                }
                break;
            case 2:
                Porcodio = Base.GetComponent<AggiungiCubo>().FermaMattonellaZ(Mattonella);
                if (GameFinish == false)
                {
                    GameObject Instrad = GameObject.Find("GestisciGioco");
                    Instrad.GetComponent<GestisciGame>().AllontanaTelecameraZ();

                    LivelloX += 1;

                    if (Porcodio == false)
                    {
                        Base.GetComponent<AggiungiCuboY>().CreaMattonellaY();
                        Base.GetComponent<PlayMultySound>().PlaySoundButton1();
                        Consecutive = 0;
                    }
                    else
                    {
                        Consecutive += 1;
                        if (Consecutive > Treaggio)
                        {
                            IngrandisciCubi(1 * 1f, 0);
                            CreaGood(Mattonella, 1);
                        }
                        else
                        {
                            Base.GetComponent<PlayMultySound>().PlaySoundButton2();
                            CreaGood(Mattonella, 0);
                        }
                        Base.GetComponent<AggiungiCubo>().CreaMattonellaZ();
                    }
                }
                break;

            default:
                break;
        }
        if (LivelloMax < LivelloX)
        {
            LivelloMax = LivelloX;
        }
        if (LivelloMax < LivelloY)
        {
            LivelloMax = LivelloY;
        }
        if (LivelloMax < LivelloZ)
        {
            LivelloMax = LivelloZ;
        }
        // LivelloMax / 10 is integer division done before the conversion to float, so LMAXINT
        // holds whole tens. At LivelloMax 20, LMAXDECIN is 0 and myInt is 2.
        float LMAXDECIN = LivelloMax % 10;
        float LMAXINT = LivelloMax / 10;
        int myInt = (int)LMAXINT;
        // Fires only at an exact multiple of ten with more tens than before. A jump from 19 to 23
        // fires nothing, and the next speed-up waits for 30, where 3 is greater than 2.
        if(IncrementataVelocita < (int)myInt && LMAXDECIN == 0 && (int)myInt>0)
        {
            IncrementataVelocita = (int)myInt;
            float Velocita = PlayerPrefs.GetFloat("Difficolta");
            if (Velocita != 0)
            {
                float velocitaAggiuntiva = 0.1f;
                // The speed step is 0.1, scaled by difficulty above 1. At difficulty 3 the step is
                // 0.3.
                if (Velocita > 1)
                {
                    velocitaAggiuntiva = velocitaAggiuntiva * Velocita;

                }
                // When the saved normal speed is twice the current time scale, the time scale gets
                // half the step so that the 2:1 ratio holds. With a normal speed of 2, a time
                // scale of 1 and a step of 0.3, the values become 2.3 and 1.15.
                if (GameObject.Find("PowerUp").GetComponent<GestisciPowerUp>().SpeedGameNormal == (Time.timeScale * 2))
                {
                    Time.timeScale = Time.timeScale + (velocitaAggiuntiva / 2);
                    GameObject.Find("PowerUp").GetComponent<GestisciPowerUp>().SpeedGameNormal += velocitaAggiuntiva;
                }
                else
                {
                    GameObject.Find("PowerUp").GetComponent<GestisciPowerUp>().SpeedGameNormal += velocitaAggiuntiva;
                    Time.timeScale = Time.timeScale + velocitaAggiuntiva;
                }
                // The message adds a "0" after the tens count, so 2 becomes "STACK 20".
                GameObject.Find("CanvasInformative/Text").GetComponent<GestisciInformativa>().InserisciTesto("STACK " + myInt +"0"+ " REACHED!! SPEED UP!!");
            }
        }
        if(LivelloMax > 0)
        {
            GameObject LVL = GameObject.Find("CanvasPlay/Level");
            GameObject LVLSFONDO = GameObject.Find("CanvasPlay/LevelSfondo");
            LVL.GetComponent<Text>().text = LivelloMax.ToString();
            LVLSFONDO.GetComponent<Text>().text = LivelloMax.ToString();
            // The level label turns red once the run beats the saved best level.
            if (LivelloMax > LevelSaved)
            {
                LVL.GetComponent<Text>().color = Color.red;
            }

        }
        Destroy(Mattonella);
    }
    /// <summary>
    /// Starts the crystal hint coroutine so that its timed spawns run over the following frames.
    /// </summary>
    void CreaVisualCristalInvoglia()
    {
        StartCoroutine(TrueCreaVisualCristalInvoglia());
    }

    /// <summary>
    /// Spawns four hint effects. The waits add up, so they appear at about 0, 0.1, 0.3 and 0.6
    /// seconds.
    /// </summary>
    IEnumerator TrueCreaVisualCristalInvoglia()
    {
        yield return new WaitForSeconds(0f);
        InvogliaInPratica();
        yield return new WaitForSeconds(0.1f);
        InvogliaInPratica();

        yield return new WaitForSeconds(0.2f);
        InvogliaInPratica();

        yield return new WaitForSeconds(0.3f);
        InvogliaInPratica();


    }
    /// <summary>
    /// Each hint effect is a fresh instance of the Resources prefab, destroyed after 4 seconds.
    /// </summary>
    void InvogliaInPratica()
    {
        GameObject Resource = Resources.Load<GameObject>("CristalPlusInvoglia");
        GameObject cristalinvoglia = Instantiate(Resource) as GameObject;
        Destroy(cristalinvoglia, 4);
    }

    /// <summary>
    /// Pop-up shown when a single crystal is gained. It ends at the Spin button's position, moves
    /// 15 units toward the camera, has its facing reversed and is destroyed after one second.
    /// </summary>
    void CreaVisualCristal()
    {
        GameObject Resource = Resources.Load<GameObject>("CristalPlus");
        GameObject cristalinvoglia = Instantiate(Resource) as GameObject;
        cristalinvoglia.transform.position = GameObject.Find("Main Camera/PowerUp").transform.position;
        cristalinvoglia.transform.position = GameObject.Find("CanvasPlay/Spin").transform.position;
        cristalinvoglia.transform.LookAt(Camera.main.transform.position);
        cristalinvoglia.transform.Translate(0, 0, 15, Space.Self);
        cristalinvoglia.transform.forward = -cristalinvoglia.transform.forward;
        Destroy(cristalinvoglia, 1);
    }

    /// <summary>
    /// Places a GOOD (tipo 0), PERFECT (tipo 1, which also counts toward MissionNumeroPerfect) or
    /// crystal (tipo 2) effect at the tile. It is moved 15 units toward the camera, given the
    /// reverse facing and removed after 1.5 seconds.
    /// </summary>
    void CreaGood(GameObject Mattonella,int tipo)
    {
        GameObject Resource = Resources.Load<GameObject>("GOOD");
        if(tipo == 1)
        {
            Resource = Resources.Load<GameObject>("PERFECT");
            MissionNumeroPerfect+= 1;
        }
        if(tipo == 2)
        {
            Resource = Resources.Load<GameObject>("CristalPlus");
        }
        GameObject GOOD = Instantiate(Resource) as GameObject;
        GOOD.transform.position = Mattonella.transform.position;
        GOOD.transform.LookAt(Camera.main.transform.position);
        GOOD.transform.Translate(0, 0, 15, Space.Self);
        GOOD.transform.forward = -GOOD.transform.forward;
        Destroy(GOOD, 1.5f);
    }

    public void Pubblicita()
    {
        GameObject Telecamera = GameObject.Find("Main Camera");
    }

    /// <summary>
    /// Adds a life, saves it and refreshes the ad multiplier labels.
    /// </summary>
    public void AggiungiMoneta()
    {
        Coin += 1;
        PlayerPrefs.SetInt("Coin", Coin);
        ControllaMoltiplicatore();
    }

    /// <summary>
    /// Spends a life, saved with a floor of 0.
    /// </summary>
    public void SpendiMoneta()
    {
        Coin -= 1;
        if (Coin < 0)
        {
            Coin = 0;
        }
        PlayerPrefs.SetInt("Coin", Coin);
        ControllaMoltiplicatore();
    }
    /// <summary>
    /// Instantiates the purchase confirmation canvas. The message goes into the Text on the first
    /// child of its first child: 0 means ads were removed, any other value is a crystal count.
    /// </summary>
    public void CreaVisualConfermaAcquisto(int numero)
    {
        GameObject confermaacquisto = Resources.Load<GameObject>("CanvasConfermaAcquisto");
        GameObject Publi = Instantiate(confermaacquisto);
        if (numero == 0)
        {
            GameObject Testo = Publi.transform.GetChild(0).transform.GetChild(0).gameObject;
            Testo.GetComponent<Text>().text = "Ads removed";
        }
        else
        {
            GameObject Testo = Publi.transform.GetChild(0).transform.GetChild(0).gameObject;
            Testo.GetComponent<Text>().text = "You have bought " + numero.ToString() + " crystal";
        }
    }
    /// <summary>
    /// Only a gain of exactly one crystal shows the pop-up, so bulk gains are silent.
    /// </summary>
    public void AggiungiCristal(int numero)
    {
        Cristal += numero;
        PlayerPrefs.SetInt("Cristal", Cristal);
        if (numero == 1)
        {
            CreaVisualCristal();
        }
    }

    /// <summary>
    /// Removes crystals, saved with a floor of 0.
    /// </summary>
    public void SottraiCristal(int numero)
    {
        Cristal -= numero;
        if (Cristal < 0)
        {
            Cristal = 0;
        }
        PlayerPrefs.SetInt("Cristal", Cristal);
    }

    /// <summary>
    /// Updates the ad reward labels and icons from "MultyAds". State 2 shows values twice those of
    /// state 1 and the double-life icons, state 1 hides the icons, and any other value leaves the
    /// interface as it is.
    /// </summary>
    void ControllaMoltiplicatore()
    {
        int GuardaMulty = PlayerPrefs.GetInt("MultyAds");
        if (GuardaMulty == 2)
        {
            GameObject.Find("CanvasInformative/CanvasAds/AdsLife/Proprieta/Descrizione").GetComponent<Text>().text = "Skip = 4\nNOT SKIP = 200";
            GameObject.Find("CanvasInformative/CanvasAds/DoubleLifeIcon").GetComponent<CanvasGroup>().alpha = 1;
            GameObject.Find("CanvasStart/Button/DoubleLifeIcon").GetComponent<CanvasGroup>().alpha = 1;
            GameObject.Find("CanvasInformative/CanvasAds/AdsLife/Proprieta/Descrizione/HertIcon/desc").GetComponent<Text>().text = "8";
            GameObject.Find("CanvasInformative/CanvasAds/AdsCristal/Proprieta/Descrizione/HertIcon/desc").GetComponent<Text>().text = "8";

        }
        if (GuardaMulty == 1)
        {
            GameObject.Find("CanvasInformative/CanvasAds/AdsLife/Proprieta/Descrizione").GetComponent<Text>().text = "Skip = 2\nNOT SKIP = 200";
            GameObject.Find("CanvasInformative/CanvasAds/DoubleLifeIcon").GetComponent<CanvasGroup>().alpha = 0;
            GameObject.Find("CanvasStart/Button/DoubleLifeIcon").GetComponent<CanvasGroup>().alpha = 0;
            GameObject.Find("CanvasInformative/CanvasAds/AdsLife/Proprieta/Descrizione/HertIcon/desc").GetComponent<Text>().text = "4";
            GameObject.Find("CanvasInformative/CanvasAds/AdsCristal/Proprieta/Descrizione/HertIcon/desc").GetComponent<Text>().text = "4";

        }
    }
}
