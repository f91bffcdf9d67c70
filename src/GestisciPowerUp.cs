/*
 * Runs a paid, slot-machine style spin that cycles random power-up prefabs in front of the camera
 * and then applies whichever one is showing when the spin ends. Entrato charges PrezzoSpin
 * crystals and starts the spin by setting Riscuoti. Update then swaps the shown object through
 * CambiaArma at slowly growing intervals until TempoSpin seconds have passed, and hands the last
 * object to AbilitaBonus. Instant effects act on GestisciGame at once, while timed ones set
 * TurniBonus, which NextTurnPowerUp counts down before DisabilitaBonus undoes them. Oggetto holds
 * the single live power-up instance shared by all these steps, and the spin button's CanvasGroup
 * is hidden and restored around each spin.
 */
using Facebook.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GestisciPowerUp : MonoBehaviour
{
    /// <summary>
    /// Set true by the first press handled by Entrato that is not an ads redirect, and never
    /// cleared by this class.
    /// </summary>
    public bool PressioneSpin;

    /// <summary>
    /// When true at the end of a spin, the result is forced to BonusSinglePower and the tutorial
    /// state advances; Start clears it.
    /// </summary>
    public bool tutorial;

    /// <summary>
    /// Applied to a BonusSaldi result while PrezzoSpin is 2, the step whose effect returns the
    /// price to 10.
    /// </summary>
    public Material AlternativoCoin;
    /// <summary>
    /// Applied to a BonusSaldi result while PrezzoSpin is 5, matching the sold-out step that lowers
    /// the price to 2.
    /// </summary>
    public Material SoldOutCoin;
    /// <summary>
    /// While true, Entrato returns before charging for a spin.
    /// </summary>
    private bool Pagato;

    

    /// <summary>
    /// Delay before the next swap; it grows by 0.02 s after every swap, so the reel slows down.
    /// </summary>
    private float Spin;
    /// <summary>
    /// Total spin length in seconds of scaled game time.
    /// </summary>
    private float TempoSpin;
    /// <summary>
    /// Countdown to the next swap, reloaded from Spin after each one.
    /// </summary>
    private float conta;
    /// <summary>
    /// Elapsed time of the current spin, compared with TempoSpin.
    /// </summary>
    private float contatotale;
    /// <summary>
    /// True while a spin is running; Update does nothing otherwise.
    /// </summary>
    private bool Riscuoti;
    /// <summary>
    /// Remaining blocks for a timed power-up; zero means none is counting.
    /// </summary>
    public int TurniBonus;
    /// <summary>
    /// Exclusive upper bound of the random draw in CambiaArma.
    /// </summary>
    private int maxrange;

    /// <summary>
    /// Crystal cost of a spin; BonusSaldi cycles it through 10, 5, 2 and back to 10.
    /// </summary>
    private int PrezzoSpin;
    /// <summary>
    /// Time scale restored after speed effects, and the base that 2X and 0.5X multiply or divide.
    /// </summary>
    public float SpeedGameNormal = 1f;

    public bool SlowTime;
    /// <summary>
    /// The currently shown or active power-up instance; CambiaArma replaces it, and the effect
    /// methods read its name.
    /// </summary>
    GameObject Oggetto;
    // Use this for initialization
    void Start()
    {
        tutorial = false;
        PrezzoSpin = 10;
        // Syncs the crazy mode indicator with the saved preference.
        ControllaAttivazioneCrazyMode();
        maxrange = 10;
        inizializza();
    }

    /// <summary>
    /// Resets the spin counters so a new spin starts with a near-zero first delay, and clears the
    /// bonus count; Entrato calls it just before setting Riscuoti.
    /// </summary>
    private void inizializza()
    {
        TurniBonus = 0;
        // A tiny non-zero start makes the first swap happen on the first frame of the spin.
        Spin = 0.00001f;
        TempoSpin = 3.5f;
        conta = Spin;
        Riscuoti = false;
        contatotale = 0;
    }

    // Update is called once per frame
    void Update()
    {

        if (Riscuoti)
        {
            // Time.deltaTime is scaled, which is why Entrato restores the normal time scale before
            // a spin starts.
            conta -= Time.deltaTime;
            if (conta <= 0)
            {
                // Swaps happen at cumulative times of about 0, 0.02, 0.06 and 0.12 s, following
                // 0.01·k·(k−1), so a 3.5 s spin shows roughly 19 objects, frame timing aside.
                Spin += 0.02f;
                conta = Spin;
                CambiaArma(false);
                GameObject Base = GameObject.Find("TowerBase");
                Base.GetComponent<PlayMultySound>().PlaySoundButton11();
            }
            contatotale += Time.deltaTime;
            // End of the spin: the object left in Oggetto is the result.
            if (contatotale >= TempoSpin)
            {
                
                // In the tutorial one more swap forces BonusSinglePower, then the tutorial state
                // moves on and the bonus block is lifted.
                if (tutorial == true)
                {
                   CambiaArma(true);
                    tutorial = false;
                    TutorialMike.StatoTutorial++;
                    GestisciMikeSpiega.BloccaBonus = false;
                }

                Debug.Log("Arma Scelta = " + Oggetto.gameObject.name);
                GameObject Base = GameObject.Find("TowerBase");
                Base.GetComponent<PlayMultySound>().PlaySoundButton9();

                // A Lock result keeps the spin button hidden; it only comes back when
                // NextTurnPowerUp ends the lock.
                if (Oggetto.name != "Lock(Clone)")
                {
                    //tempo attesa ripristino pulsante
                    StartCoroutine(RiabilitaPulsante());
                }

                // Stops the spin before the effect is applied.
                Riscuoti = false;
                AbilitaBonus();
            }

        }
    }



    /// <summary>
    /// Shows one random power-up: it picks a prefab, spawns it at this object's position facing a
    /// point offset from the camera, and destroys the previous one. A true argument replaces the
    /// drawn prefab with BonusSinglePower.
    /// </summary>
    private void CambiaArma(bool tutorial)
    {

        GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().PulisciTutorialPowerUp();

        GameObject Power;
        // Unity's integer Range excludes the maximum, so with maxrange 10 the draw is 1 to 9;
        // values with no case fall through to the default GainCoin.
        int numero_random = UnityEngine.Random.Range(1, maxrange);


        switch (numero_random)
        {
            case 1:
                //add Stack Self
                Power = Resources.Load<GameObject>("ExtraStack");
                break;
            case 2:
                //Loss time
                Power = Resources.Load<GameObject>("05XTime");
                break;
            case 3:
                //Mike Stack Up fisso
                Power = Resources.Load<GameObject>("BonusSaliCubi");
                break;
            case 4:
                //Single Piu
                Power = Resources.Load<GameObject>("BonusSinglePower");
                break;
            case 5:
                //Loss Gems
                Power = Resources.Load<GameObject>("10Gems");
                break;
            case 6:
                //Mike Arms Up fisso
                Power = Resources.Load<GameObject>("Bonuschr_Mike");
                break;
            case 7:
                //Blocca Pulsante
                Power = Resources.Load<GameObject>("Lock");
                break;
            case 8:
                //Winner full
                Power = Resources.Load<GameObject>("BonusAutoPiazzaCubo");
                break;
            case 9:
                //Mystery Bonus
                Power = Resources.Load<GameObject>("BonusSaldi");
                break;
            case 10:
                //Extra Stack Piu fisso
                Power = Resources.Load<GameObject>("ExtraStack");
                break;
            case 11:
                //Extra Spin
                Power = Resources.Load<GameObject>("Respin");
                break;
            case 12:
                //Add Life
                Power = Resources.Load<GameObject>("GainCoin");
                break;
            case 13:
                //Win Gems
                Power = Resources.Load<GameObject>("20Gems");
                break;
            case 14:
                //Loss life
                Power = Resources.Load<GameObject>("LossCoin");
                break;
            case 15:
                //Double Life for next Ads
                Power = Resources.Load<GameObject>("DoubleAds");
                break;

            default:
                //Win Life
                Power = Resources.Load<GameObject>("GainCoin");
                break;

        }

        if (tutorial == true)
        {
            Power = Resources.Load<GameObject>("BonusSinglePower");
        }


        // Positions the loaded prefab itself, so the clone is created at this object's position.
        Power.transform.position = this.transform.position;

        GameObject NewCube = Instantiate(Power) as GameObject;

        // Destroying the object from the previous swap keeps a single power-up visible.
        if (Oggetto != null)
        {
            Destroy(Oggetto);
        }

        Oggetto = NewCube;

        Vector3 v3 = Camera.main.transform.position;

        // The look target is offset by +130 in x and +60 in y from the camera, so the object is
        // angled rather than facing the camera head on.
        v3 = new Vector3(v3.x + 130, v3.y + 60, v3.z);

        NewCube.transform.LookAt(v3);
        // Clones are named after their prefab plus (Clone), which is the form every name check in
        // this class matches.
        if (Oggetto.name == "BonusSaldi(Clone)")
        {
            // At price 10 the prefab's own material is kept.
            switch (PrezzoSpin)
            {
                case 5:
                    Oggetto.GetComponent<Renderer>().material = SoldOutCoin;
                    break;
                case 2:
                    Oggetto.GetComponent<Renderer>().material = AlternativoCoin;
                    break;
                default:
                    break;
            }

        }

    }

    /// <summary>
    /// Ends a timed effect: it restores the time scale, undoes the crazy camera roll, removes the
    /// object and shows the spin button again.
    /// </summary>
    private void DisabilitaBonus()
    {
        Time.timeScale = SpeedGameNormal;
       //power speciali
        if (Oggetto.name == "RotateCamera(Clone)")
        {
            // Reverses the +90 degree roll applied in AbilitaBonus.
            Camera.main.transform.Rotate(0, 0, -90f);
        }

    

        Destroy(Oggetto);
        CanvasGroup Bottone = GameObject.Find("CanvasPlay/Spin").GetComponent<CanvasGroup>();
        Bottone.alpha = 1;
        Bottone.interactable = true;
        Bottone.blocksRaycasts = true;
    }

    /// <summary>
    /// Applies the result by its clone name and shows its caption. Instant effects destroy the
    /// object after 3 s, while 2X, 0.5X, Lock and RotateCamera keep it and set TurniBonus so that
    /// NextTurnPowerUp can end them.
    /// </summary>
    void AbilitaBonus()
    {
        GameObject Testo = GameObject.Find("CanvasInformative/Text");
        // Adds the rotating behaviour so the chosen object spins while it is shown.
        Oggetto.AddComponent<GiraOggetto>();
        switch (Oggetto.name)
        {
            case "BonusAutoPiazzaCubo(Clone)":

                GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().AutoPiazzaCubo();
                Testo.GetComponent<GestisciInformativa>().InserisciTesto("AUTO SELF STACK!!!");
                Destroy(Oggetto,3f);
                break;
            case "Bonuschr_Mike(Clone)":
                GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().SaliMike();
                Testo.GetComponent<GestisciInformativa>().InserisciTesto("MIKE HELP YOU!!!");
                Destroy(Oggetto, 3f);
                break;
            case "BonusSaliCubi(Clone)":
                GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().SaliCubi(1.0f, 1);
                Testo.GetComponent<GestisciInformativa>().InserisciTesto("STACK LEVEL UP!!!");
                Destroy(Oggetto, 3f);
                break;
            case "BonusSinglePower(Clone)":
                GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().IngrandisciSingoloCubo(4f);
                Testo.GetComponent<GestisciInformativa>().InserisciTesto("SINGLE QUADRUPLE POWER UP!!!");
                Destroy(Oggetto, 3f);
                break;
            case "2XTime(Clone)":
                Time.timeScale = SpeedGameNormal*2;
                TurniBonus = 3;
                Testo.GetComponent<GestisciInformativa>().InserisciTesto("SPEED TIME");
                break;
            case "05XTime(Clone)":
                Time.timeScale = SpeedGameNormal/2;
                TurniBonus = 5;
                Testo.GetComponent<GestisciInformativa>().InserisciTesto("SLOW TIME");
                break;
            case "10Gems(Clone)":
                GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().SottraiCristal(5);
                Destroy(Oggetto, 3f);
                Testo.GetComponent<GestisciInformativa>().InserisciTesto("LOSS 5 CRYSTALS");
                break;
            case "20Gems(Clone)":
                GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().AggiungiCristal(30);
                Destroy(Oggetto, 3f);
                Testo.GetComponent<GestisciInformativa>().InserisciTesto("WIN 30 CRYSTALS");
                break;
            case "ExtraStack(Clone)":
                GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().IngrandisciCubi(2f, 1);
                Testo.GetComponent<GestisciInformativa>().InserisciTesto("DOUBLE POWER UP!!!");
                Destroy(Oggetto, 3f);
                break;
            case "GainCoin(Clone)":
                // Two calls give the two lives the caption announces.
                GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().AggiungiMoneta();
                GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().AggiungiMoneta();
                Destroy(Oggetto, 3f);
                Testo.GetComponent<GestisciInformativa>().InserisciTesto("FREE 2 LIFES!");
                break;
            case "Lock(Clone)":
                Testo.GetComponent<GestisciInformativa>().InserisciTesto("SPIN LOCKED");
                // Lasts five blocks, with the spin button left hidden.
                TurniBonus = 5;
                break;
            case "LossCoin(Clone)":
                GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().SpendiMoneta();
                Destroy(Oggetto, 3f);
                Testo.GetComponent<GestisciInformativa>().InserisciTesto("LOSE A LIFE!");
                break;
            case "Respin(Clone)":
                Testo.GetComponent<GestisciInformativa>().InserisciTesto("FREE RE-SPIN!");
                // Gives a free spin three seconds later.
                StartCoroutine(Respin());
                break;
            case "DoubleAds(Clone)":
                Testo.GetComponent<GestisciInformativa>().InserisciTesto("life X2 with next ads!!!");
                // Saved for the ads flow to read; maxrange is also lowered by one, which narrows
                // later draws.
                PlayerPrefs.SetInt("MultyAds",2);
                Destroy(Oggetto, 3f);
                maxrange--;
                break;
            case "BonusSaldi(Clone)":
                // Steps the price from 10 to 5 to 2 and back to 10, updating the button label each
                // time.
                switch (PrezzoSpin)
                {
                    case 10:

                        GameObject.Find("CanvasPlay/Spin/Desc").GetComponent<Text>().text = "5 Crystal\nMistery Spin";
                        Testo.GetComponent<GestisciInformativa>().InserisciTesto("Mystery Spin Firesale!!");
                        PrezzoSpin = 5;
                        break;
                    case 5:
                        GameObject.Find("CanvasPlay/Spin/Desc").GetComponent<Text>().text = "2 Crystal\nMistery Spin";
                        Testo.GetComponent<GestisciInformativa>().InserisciTesto("Mystery Spin Sold Out!!");
                        PrezzoSpin = 2;
                        break;
                    case 2:
                        GameObject.Find("CanvasPlay/Spin/Desc").GetComponent<Text>().text = "10 Crystal\nMistery Spin";
                        Testo.GetComponent<GestisciInformativa>().InserisciTesto("Mystery Spin Normal Price");
                        PrezzoSpin = 10;
                        break;

                }
                break;

            case "RotateCamera(Clone)":
                Testo.GetComponent<GestisciInformativa>().InserisciTesto("CRAZY CAM!");
                // The roll stays until DisabilitaBonus turns it back after five blocks.
                Camera.main.transform.Rotate(0, 0, 90f);
                TurniBonus = 5;
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Shows the spin button again three seconds after a result that is not Lock.
    /// </summary>
    IEnumerator RiabilitaPulsante()
    {

        yield return new WaitForSeconds(3);
        CanvasGroup Bottone = GameObject.Find("CanvasPlay/Spin").GetComponent<CanvasGroup>();
        Bottone.alpha = 1;
        Bottone.interactable = true;

    }


    /// <summary>
    /// Refunds the current price and then calls Entrato, which charges the same amount again, so
    /// the extra spin costs nothing; it starts 3 s after the result.
    /// </summary>
    IEnumerator Respin()
    {
        yield return new WaitForSeconds(3);
        GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().AggiungiCristal(PrezzoSpin);
        Entrato();

        Pagato = false;
    }


    /// <summary>
    /// Called once per placed block to count down a timed effect: from 3 it shows 2 and then 1
    /// left, and at 0 it ends the effect. With no effect active the count drops to -1 and is
    /// clamped back to 0, and DisabilitaBonus is not called.
    /// </summary>
    public void NextTurnPowerUp()
    {
        TurniBonus--;
        if (TurniBonus > 0)
        {
            GameObject Testo = GameObject.Find("CanvasInformative/Text");
            Testo.GetComponent<GestisciInformativa>().InserisciTesto(TurniBonus + " Blocs left");
        }
        if (TurniBonus == 0)
        {
            DisabilitaBonus();
            // DisabilitaBonus has just destroyed Oggetto, but Unity destroys objects at the end of
            // the frame, so its name can still be read here.
            if (Oggetto.name == "Lock(Clone)")
            {
                GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().AbilitaSpinButton();
            }
      
        }

        if (TurniBonus < 0)
        {
            TurniBonus = 0;
        }



    }

    /// <summary>
    /// Clears the red not-enough-crystals mark after 4 s, which ends the window for the ads
    /// redirect in Entrato.
    /// </summary>
    IEnumerator RipristinaSpin()
    {
        yield return new WaitForSeconds(4);
        GameObject.Find("Spin").GetComponent<Image>().color = Color.white;
    }

    /// <summary>
    /// Handles a spin button press. A second press while the button is red opens the ads canvas;
    /// otherwise it charges PrezzoSpin crystals and starts a spin, or marks the button red when
    /// crystals are short.
    /// </summary>
    public void Entrato()
    {
        // Red is only set by the not-enough-crystals branch below, so this branch means a second
        // press within 4 s of it.
        if (GameObject.Find("Spin").GetComponent<Image>().color == Color.red)
        {
            GameObject.Find("CanvasAds").GetComponent<CanvasGroup>().alpha = 1f;
            GameObject.Find("CanvasAds").GetComponent<CanvasGroup>().blocksRaycasts = true;
            GameObject.Find("CanvasAds").GetComponent<CanvasGroup>().interactable = true;
            GameObject.Find("Spin").GetComponent<Image>().color = Color.white;
            GameObject.Find("CanvasInformative").GetComponent<CanvasGroup>().blocksRaycasts = true;
            // Sorting order 50 draws the informative canvas above canvases with a lower order
            // while the ads panel is open.
            GameObject.Find("CanvasInformative").GetComponent<Canvas>().sortingOrder = 50;

        }
        else
        {
           
            if (PressioneSpin == false)
            {
                PressioneSpin = true;
            }


            if (Pagato)
            {
               
                return;
            }

            // Example: with 12 crystals and a price of 10 the spin runs and 2 remain; with 9 the
            // message is shown instead.
            if (GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().Cristal >= PrezzoSpin)
            {
                Time.timeScale = SpeedGameNormal; //ripristino velocità normale se rimasto rallentato dal bonus precedente
                TurniBonus = 0;
                GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().SottraiCristal(PrezzoSpin);

                CanvasGroup Bottone = GameObject.Find("CanvasPlay/Spin").GetComponent<CanvasGroup>();
                // Only alpha and interactable change here, so RiabilitaPulsante restoring those
                // two is enough.
                Bottone.alpha = 0;
                Bottone.interactable = false;
                inizializza();
                // Starts the spin; Update takes over from here.
                Riscuoti = true;
            }

            else
            {
                GameObject info = GameObject.Find("CanvasInformative/Text");
                info.GetComponent<GestisciInformativa>().InserisciTesto("No enough Crystal, press again to get more");
                GameObject.Find("Spin").GetComponent<Image>().color = Color.red;
                StartCoroutine(RipristinaSpin());


            }
        }

    }

    /// <summary>
    /// Shows the crazy mode indicator when the saved ActiveCrazyMode value is non-zero; a missing
    /// key reads as 0, so it is hidden by default.
    /// </summary>
    private void ControllaAttivazioneCrazyMode()
    {
        int value = PlayerPrefs.GetInt("ActiveCrazyMode");
        Debug.Log("Dioviscido crazy=" + value );
        if (value == 0)
        {

            GameObject.Find("CanvasInformative/Canvas/CrazyMode/Abilitato").GetComponent<CanvasGroup>().alpha = 0;
        }
        else
        {
            GameObject.Find("CanvasInformative/Canvas/CrazyMode/Abilitato").GetComponent<CanvasGroup>().alpha = 1;
        }
    }

    /// <summary>
    /// Toggles the saved ActiveCrazyMode between 0 and 1 and refreshes the indicator; any non-zero
    /// value becomes 0.
    /// </summary>
    public void SwitchCrazyMode()
    {
        int value = PlayerPrefs.GetInt("ActiveCrazyMode");

        if(value == 0)
        {
            PlayerPrefs.SetInt("ActiveCrazyMode", 1);
            Debug.Log("PORCODIO HO SALVATO 1");
            ControllaAttivazioneCrazyMode();
        }
        else
        {
            PlayerPrefs.SetInt("ActiveCrazyMode", 0);
            Debug.Log("PORCODIO HO SALVATO 0");
            ControllaAttivazioneCrazyMode();
        }
    }
}
