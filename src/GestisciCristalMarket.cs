/*
 * Runs the shop scene: buys and equips cube materials and backgrounds for crystals, converts
 * crystals into Coin, redeems bonus codes, and returns to the game after a double Escape. Each
 * button handler passes the same gate on DoubleClick: the first tap stores the handler's id and
 * restarts the timer that Update uses to clear it, and only a repeat of that id acts. Ownership
 * lives in PlayerPrefs: the three material flags sit in "SavedConfig", mirrored in Sbloccabili,
 * and each background has its own "ExtraSkyBox" plus suffix key. The equipped choices are held in
 * "MaterialInUse" and "ExtraSkyBox", and inizializza redraws the item tiles from the flags after
 * each action.
 */
using UnityEngine;
using System.Text;
using System;
using System.Security.Cryptography;
using UnityEngine.UI;

/// <summary>
/// Crystal shop. Every purchase needs two taps on the same item within about one second. Coin and
/// Cristal are held in memory and written back as soon as a purchase or a bonus code changes them,
/// and in RichiamaGioco.
/// </summary>
public class GestisciCristalMarket : MonoBehaviour
{

    // Use this for initialization
    private float contaporcodio,deltaporcodio;
    /// <summary>
    /// Id of the item waiting for confirmation, where 0 means none. Ids 1 to 13 each belong to one
    /// handler, so tapping a different item only restarts the prompt. The id is not cleared after
    /// the action runs, so more taps on the same item before the window ends run it again.
    /// </summary>
    private int DoubleClick;
    private int Coin, Cristal;
    private string SavedConfig;
    private GameObject Informative;
    /// <summary>
    /// Material flags split from "SavedConfig": index 0 is gem, 1 is rough and 2 is soft, each "1"
    /// when owned.
    /// </summary>
    private string[] Sbloccabili;
    private string SkyBoxSavedConfig;
    private string[] SkyBoxSbloccabili;

    void Start()
    {
        
        // GestisciAudio stores 1 here for muted, so the shop's button sounds on NormalCube are
        // turned off to match.
        int Audio = PlayerPrefs.GetInt("Audio");

        if (Audio == 1)
        {
            GameObject.Find("NormalCube").GetComponent<PlayMultySound>().abilitato = false;
        }


        // contaporcodio counts seconds since the last first tap, and deltaporcodio is the
        // confirmation window in seconds.
        contaporcodio = 0;
        deltaporcodio = 1;
        DoubleClick = 0;
        // Missing keys read as 0, so a new player starts with no Coin and no Cristal.
        Coin = PlayerPrefs.GetInt("Coin");
        Cristal = PlayerPrefs.GetInt("Cristal");
        SavedConfig = PlayerPrefs.GetString("SavedConfig");

        // A missing or too short value is replaced by three unowned flags, so that indexes 0 to 2
        // exist for inizializza and the handlers. The default is saved at once.
        if (SavedConfig == string.Empty || SavedConfig.Length < 5)
        {
            SavedConfig = "0;0;0";
            PlayerPrefs.SetString("SavedConfig", SavedConfig);
        }

        Sbloccabili = SavedConfig.Split(';');

        Informative = GameObject.Find("CanvasPlay/Informativa");
        
        // Must run after Sbloccabili is split, since it reads all three material flags.
        inizializza();
    }

    // Update is called once per frame
    void Update()
    {
        
        // The count keeps growing past the window, and every frame after that clears DoubleClick
        // again, so the next tap on any item starts a fresh prompt.
        contaporcodio += Time.deltaTime;
        if (contaporcodio > deltaporcodio)
        {
            DoubleClick = 0;
        }

        // The balances are redrawn every frame from the in-memory values that purchases change.
        GameObject coin=GameObject.Find("CanvasPlay/Coin/Value");
        coin.GetComponent<Text>().text = Coin.ToString();

        GameObject cristal = GameObject.Find("CanvasPlay/Cristal/Value");
        cristal.GetComponent<Text>().text = Cristal.ToString();

        // Escape uses the notice text as its state. The first press writes the prompt, and a press
        // while the notice still reads exactly that prompt saves and leaves through RichiamaGioco.
        // Any other message written in between, such as a purchase result, makes the next press
        // prompt again.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GameObject info = GameObject.Find("CanvasPlay/Informativa");
            if (info.GetComponent<Text>().text == "Press again to return")

            {
                GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("Loading...");
                RichiamaGioco();
            }
            else
            {
                GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("Press again to return");
            }
                
        }
    }

    /// <summary>
    /// Only marks owned items: for each set flag it sets the item's Img group alpha to 0 and
    /// replaces the description with the item's name. It never restores the unowned look, so
    /// running it again after every action keeps earlier changes.
    /// </summary>
    private void inizializza()
    {
       //MATERIALE GEM
        if (Sbloccabili[0]=="1")
        {
            GameObject.Find("CanvasPlay/GemForCristal/Img").GetComponent<CanvasGroup>().alpha = 0f;
            GameObject.Find("CanvasPlay/GemForCristal/Descrizione").GetComponent<Text>().text = "Gem Skin";
        }

        //MATERIALE ROUGH
        if (Sbloccabili[1] == "1")
        {
            GameObject.Find("CanvasPlay/RoughForCristal/Img").GetComponent<CanvasGroup>().alpha = 0f;
            GameObject.Find("CanvasPlay/RoughForCristal/Descrizione").GetComponent<Text>().text = "Rough Skin";
        }

        //MATERIALE SOFT
        if (Sbloccabili[2] == "1")
        {
            GameObject.Find("CanvasPlay/SoftForCristal/Img").GetComponent<CanvasGroup>().alpha = 0f;
            GameObject.Find("CanvasPlay/SoftForCristal/Descrizione").GetComponent<Text>().text = "Soft Skin";
        }

        //SkyBOX NEBULA
        int SkyExtra=PlayerPrefs.GetInt("ExtraSkyBoxNebula");

        if (SkyExtra==1)
        {
            GameObject.Find("CanvasPlay/NebulaSkybox/Img").GetComponent<CanvasGroup>().alpha = 0f;
            GameObject.Find("CanvasPlay/NebulaSkybox/Descrizione").GetComponent<Text>().text = "Nebula Background";
        }


        //SkyBOX PLANET
        SkyExtra = PlayerPrefs.GetInt("ExtraSkyBoxPlanet");

        if (SkyExtra == 1)
        {
            GameObject.Find("CanvasPlay/SpaceSkybox/Img").GetComponent<CanvasGroup>().alpha = 0f;
            GameObject.Find("CanvasPlay/SpaceSkybox/Descrizione").GetComponent<Text>().text = "Space Background";
        }

        //SkyBOX PLANET CON PIANETA
        SkyExtra = PlayerPrefs.GetInt("ExtraSkyBoxPlanetConPianet");

        if (SkyExtra == 1)
        {
            GameObject.Find("CanvasPlay/SpaceSkyboxPlanet/Img").GetComponent<CanvasGroup>().alpha = 0f;
            GameObject.Find("CanvasPlay/SpaceSkyboxPlanet/Descrizione").GetComponent<Text>().text = "\"The Beginning\" Background";
        }

        //SkyBOX PLANET Green
        SkyExtra = PlayerPrefs.GetInt("ExtraSkyBoxGreen");

        if (SkyExtra == 1)
        {
            GameObject.Find("CanvasPlay/SpaceGreen/Img").GetComponent<CanvasGroup>().alpha = 0f;
            GameObject.Find("CanvasPlay/SpaceGreen/Descrizione").GetComponent<Text>().text = "\"In The Deep\" Background";
        }


        //SkyBOX PLANET Green Planet
        SkyExtra = PlayerPrefs.GetInt("ExtraSkyBoxGreenPianet");

        if (SkyExtra == 1)
        {
            GameObject.Find("CanvasPlay/SpaceGreenPlanet/Img").GetComponent<CanvasGroup>().alpha = 0f;
            GameObject.Find("CanvasPlay/SpaceGreenPlanet/Descrizione").GetComponent<Text>().text = "\"The Arrival\" Background";
        }

        //SkyBOX PLANET RED
        SkyExtra = PlayerPrefs.GetInt("ExtraSkyBoxRed");

        if (SkyExtra == 1)
        {
            GameObject.Find("CanvasPlay/SpaceRed/Img").GetComponent<CanvasGroup>().alpha = 0f;
            GameObject.Find("CanvasPlay/SpaceRed/Descrizione").GetComponent<Text>().text = "\"The Abiss\"Background";
        }

        //SkyBOX PLANET RED Planet
        SkyExtra = PlayerPrefs.GetInt("ExtraSkyBoxRedPianet");

        if (SkyExtra == 1)
        {
            GameObject.Find("CanvasPlay/SpaceRedPlanet/Img").GetComponent<CanvasGroup>().alpha = 0f;
            GameObject.Find("CanvasPlay/SpaceRedPlanet/Descrizione").GetComponent<Text>().text = "\"The End of All\" Background";
        }

    }




    /// <summary>
    /// Shared buy-or-equip flow for backgrounds. NomeSkybox is the key suffix, indice the value
    /// stored in "ExtraSkyBox" as the equipped background, indiceclick the DoubleClick id and
    /// costoCristalli the price. Example: on the confirming tap with 450 crystals, SkyBoxGreen
    /// leaves 50 crystals and sets "ExtraSkyBoxGreen" to 1 and "ExtraSkyBox" to 4. A later
    /// confirmed tap only equips index 4 and charges nothing.
    /// </summary>
    public void CambiaSkyboxBase(string NomeSkybox,int indice,int indiceclick,int costoCristalli)
    {
        int settaggio = PlayerPrefs.GetInt("ExtraSkyBox" + NomeSkybox);

        // A tap with a different id only asks for confirmation and restarts the window. Nothing is
        // bought or equipped until the same id comes back while DoubleClick still holds it.
        if (DoubleClick!=indiceclick)
        {
            GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("Click again to confirm");
            DoubleClick = indiceclick;

            contaporcodio = 0;

        }
        else
        if (settaggio!=1)
        {
            // Buying equips the background at once, and the lower balance is saved with the
            // ownership flag.
            if (Cristal>=costoCristalli)
            {
                // A balance equal to the price is enough and leaves 0, so the check above keeps
                // the balance from going negative.
                Cristal = Cristal - costoCristalli;
                PlayerPrefs.SetInt("Cristal", Cristal);
                PlayerPrefs.SetInt("ExtraSkyBox"+ NomeSkybox, 1);
                PlayerPrefs.SetInt("ExtraSkyBox", indice);
                GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("Skin Unlocked");
                GameObject.Find("NormalCube").GetComponent<PlayMultySound>().PlaySoundButton2();
            }
            else
            {
                // With too few crystals nothing is stored and the balance stays as it was.
                GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("not enough crystal");
                GameObject.Find("NormalCube").GetComponent<PlayMultySound>().PlaySoundButton4();
            }

        }
        else
        {
            if (settaggio==1)
            {
                PlayerPrefs.SetInt("ExtraSkyBox", indice);
            }
            GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("Background Equipped");
            GameObject.Find("NormalCube").GetComponent<PlayMultySound>().PlaySoundButton3();
        }

        // Redraws the tiles so a newly bought background shows as owned. It also runs after a
        // first tap, where it changes nothing.
        inizializza();
    }

    /// <summary>
    /// The wrappers store equipped indexes 2 to 7, while 0 is the default background and 1 is
    /// Nebula. Each wrapper uses its own click id and a price of 400.
    /// </summary>
    public void SkyBoxPlanetConPianet()
    {
        CambiaSkyboxBase("PlanetConPianet", 3, 6, 400);
    }

    public void SkyBoxGreen()
    {
        CambiaSkyboxBase("Green", 4, 7, 400);
    }

    public void SkyBoxGreenPlanet()
    {
        CambiaSkyboxBase("GreenPianet", 5, 8, 400);
    }

    public void SkyBoxRed()
    {
        CambiaSkyboxBase("Red", 6, 13, 400);
    }

    public void SkyBoxRedPlanet()
    {
        CambiaSkyboxBase("RedPianet", 7, 9, 400);
    }



    /// <summary>
    /// The default background is free and has no ownership flag. A confirmed tap sets "ExtraSkyBox"
    /// to 0 without calling inizializza, since no tile changes.
    /// </summary>
    public void SkyBoxDefault()
    {
        if (DoubleClick != 10)
        {
            GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("Click again to confirm");
            DoubleClick = 10;

            contaporcodio = 0;

        }
        else
        {
            PlayerPrefs.SetInt("ExtraSkyBox", 0);
            GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("BackGround Equipped");
            GameObject.Find("NormalCube").GetComponent<PlayMultySound>().PlaySoundButton3();
        }
    }

    public void SkyBoxPlanet()
    {

        CambiaSkyboxBase("Planet", 2, 12, 400);
    }





    /// <summary>
    /// Nebula follows the same flow with its own click id 11, equipped index 1 and a cost of 400.
    /// </summary>
    public void SkyBoxNebula()
    {

        int NebulaS = PlayerPrefs.GetInt("ExtraSkyBoxNebula");

        if (DoubleClick != 11)
        {
            GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("Click again to confirm");
            DoubleClick = 11;

            contaporcodio = 0;

        }
        else
        if (NebulaS != 1)
        {
            // Ownership is kept under "ExtraSkyBoxNebula", the same key CambiaSkyboxBase would
            // build from the suffix "Nebula", so inizializza reads it the same way.
            if (Cristal >= 400)
            {
                Cristal = Cristal - 400;
                PlayerPrefs.SetInt("Cristal", Cristal);
                PlayerPrefs.SetInt("ExtraSkyBoxNebula", 1);
                PlayerPrefs.SetInt("ExtraSkyBox", 1);
                GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("Skin Unlocked");
                GameObject.Find("NormalCube").GetComponent<PlayMultySound>().PlaySoundButton2();
            }
            else
            {
                GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("not enough crystal");
                GameObject.Find("NormalCube").GetComponent<PlayMultySound>().PlaySoundButton4();
            }

        }
        else
        {
            if (NebulaS==1)
            {
                PlayerPrefs.SetInt("ExtraSkyBox", 1);
            }
            GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("Background Equipped");
            GameObject.Find("NormalCube").GetComponent<PlayMultySound>().PlaySoundButton3();
        }

        inizializza();
    }


    /// <summary>
    /// Converts crystals into Coin with no ownership check, so it can be repeated. Each confirmed
    /// tap with at least 400 crystals turns 400 crystals into 6 Coin; for example, 1000 crystals
    /// and 2 Coin become 600 and 8. Both balances are saved at once.
    /// </summary>
    public void CoinForCristal()
    {
        if (DoubleClick!=1)
        {
            GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("Click again to confirm");
            DoubleClick = 1;

            contaporcodio = 0;

        }
        else
        if (Cristal >= 400)
        {
            Cristal = Cristal - 400;
            Coin = Coin + 6;
            PlayerPrefs.SetInt("Cristal", Cristal);
            PlayerPrefs.SetInt("Coin", Coin);

            GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("Life Added, Enjoy!");
            GameObject.Find("NormalCube").GetComponent<PlayMultySound>().PlaySoundButton2();
        }
        else
        {
            GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("not enough crystal");
            GameObject.Find("NormalCube").GetComponent<PlayMultySound>().PlaySoundButton4();
        }

        

    }



    /// <summary>
    /// Gem skin costs 400 crystals, and MaterialInUse 5 selects it. The unlock goes into
    /// Sbloccabili and is saved to "SavedConfig" with the balance as soon as it is bought.
    /// </summary>
    public void AttivaGemTexture()
    {
        if (DoubleClick!=2)
        {
            GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("Click again to confirm");
            DoubleClick = 2;

            contaporcodio = 0;

        }
        else
        if (Sbloccabili[0] != "1")
        {
            if (Cristal >= 400)
            {
                PlayerPrefs.SetInt("MaterialInUse", 5);
                Cristal = Cristal - 400;
                // The flag is set in the array before the join so that the saved string includes
                // it. For example, "0;1;0" becomes "1;1;0".
                Sbloccabili[0] = "1";
                PlayerPrefs.SetInt("Cristal", Cristal);
                PlayerPrefs.SetString("SavedConfig", string.Join(";", Sbloccabili));
                GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("Skin Unlocked");
                GameObject.Find("NormalCube").GetComponent<PlayMultySound>().PlaySoundButton2();
            }
            else
            {
                GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("not enough crystal");
                GameObject.Find("NormalCube").GetComponent<PlayMultySound>().PlaySoundButton4();
            }

        }
        else
        {
            if (Sbloccabili[0]=="1")
            {
                PlayerPrefs.SetInt("MaterialInUse", 5);
            }
            GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("Skin Equipped");
            GameObject.Find("NormalCube").GetComponent<PlayMultySound>().PlaySoundButton3();
        }

        inizializza();
    }

    /// <summary>
    /// Rough material: click id 3, price 200, flag Sbloccabili[1] and MaterialInUse 2. Otherwise it
    /// follows the same flow as the gem skin.
    /// </summary>
    public void AttivaRoughTexture()
    {
        if (DoubleClick!=3)
        {
            GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("Click again to confirm");
            DoubleClick = 3;

            contaporcodio = 0;

        }
        else
        if (Sbloccabili[1] != "1")
        {
            if (Cristal >= 200)
            {
                PlayerPrefs.SetInt("MaterialInUse", 2);
                Cristal = Cristal - 200;
                Sbloccabili[1] = "1";
                PlayerPrefs.SetInt("Cristal", Cristal);
                PlayerPrefs.SetString("SavedConfig", string.Join(";", Sbloccabili));
                GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("Skin Unlocked");
                GameObject.Find("NormalCube").GetComponent<PlayMultySound>().PlaySoundButton2();
            }
            else
            {
                GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("not enough crystal");
                GameObject.Find("NormalCube").GetComponent<PlayMultySound>().PlaySoundButton4();
            }

        }
        else
    
        {
            if (Sbloccabili[1]=="1")
            {
                PlayerPrefs.SetInt("MaterialInUse", 2);
            }
           
            GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("Skin Equipped");
            GameObject.Find("NormalCube").GetComponent<PlayMultySound>().PlaySoundButton3();
        }

        inizializza();
    }

    /// <summary>
    /// Soft material: click id 4, price 200, flag Sbloccabili[2] and MaterialInUse 3. Otherwise it
    /// follows the same flow as the gem skin.
    /// </summary>
    public void AttivaSoftTexture()
    {
        if (DoubleClick!=4)
        {
            GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("Click again to confirm");
            DoubleClick = 4;

            contaporcodio = 0;

        }
        else
        if (Sbloccabili[2] != "1")
        {
            if (Cristal >= 200)
            {
                PlayerPrefs.SetInt("MaterialInUse", 3);
                Cristal = Cristal - 200;
                Sbloccabili[2] = "1";
                PlayerPrefs.SetInt("Cristal", Cristal);
                PlayerPrefs.SetString("SavedConfig", string.Join(";", Sbloccabili));
                GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("Skin Unlocked");
                GameObject.Find("NormalCube").GetComponent<PlayMultySound>().PlaySoundButton2();
            }
            else
            {
                GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("not enough crystal");
                GameObject.Find("NormalCube").GetComponent<PlayMultySound>().PlaySoundButton4();
            }

        }
        else
        {
            if (Sbloccabili[2]=="1")
            {
                PlayerPrefs.SetInt("MaterialInUse", 3);
            }
            GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("Skin Equipped");
            GameObject.Find("NormalCube").GetComponent<PlayMultySound>().PlaySoundButton3();
        }

        inizializza();
    }


    /// <summary>
    /// The normal material needs no purchase: a confirmed tap only sets MaterialInUse to 1, and no
    /// tile is redrawn.
    /// </summary>
    public void AttivaNormalTexture()
    {
        if (DoubleClick!=5)
        {
            GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("Click again to confirm");
            DoubleClick = 5;

            contaporcodio = 0;

        }
        else
        {
            PlayerPrefs.SetInt("MaterialInUse", 1);
            GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("Skin Equipped");
            GameObject.Find("NormalCube").GetComponent<PlayMultySound>().PlaySoundButton3();
        }

       
    }

    /// <summary>
    /// Writes both balances and the three material flags before handing over to
    /// Scenes.RichiamaGioco on CanvasPlay, so the next scene reads current values. Background keys
    /// are not rewritten here because each was saved when it changed.
    /// </summary>
    public void RichiamaGioco()
    {
        PlayerPrefs.SetInt("Cristal",Cristal);
        PlayerPrefs.SetInt("Coin", Coin);
        PlayerPrefs.SetString("SavedConfig", Sbloccabili[0]+ ';' + Sbloccabili[1]+';'+Sbloccabili[2]) ;
        GameObject.Find("CanvasPlay").GetComponent<Scenes>().RichiamaGioco();
    }

    public void AttivaLevelHard()
    {
        GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("Level Hard Coming Soon....");
    }

    public void AttivaComingSoon()
    {
        GameObject.Find("CanvasPlay/Informativa").GetComponent<GestisciInformativa>().InserisciTesto("MUCH MORE COMING SOON!!!!");
    }


    /// <summary>
    /// Redeems one bonus code. SpecialCode is the PlayerPrefs key that records use, MexOk and
    /// MexErr are the two messages, and CodeCristal and CodeCoin are the amounts added. The key
    /// reads 0 until it is redeemed, so the first use pays and later uses show MexErr.
    /// </summary>
    public void AttuaSpecialCodes(string SpecialCode,string MexOk,string MexErr,int CodeCristal,int CodeCoin)
    {
        int controllo = PlayerPrefs.GetInt(SpecialCode);
        if (controllo == 0)
        {
            GameObject.Find("CanvasPlay/Canvas/InformativaSpecial").GetComponent<GestisciInformativa>().InserisciTesto(MexOk);
            // The two keys listed here are never marked as used, so their grants apply again each
            // time they are entered.
            if (SpecialCode != "LoSviluppatoreHaUnCazzoPiuGrossoDelMio" && SpecialCode!= "HoUnCazzoPiuGrossoDelloSviluppatore")
            {
                PlayerPrefs.SetInt(SpecialCode, 1);
            }
            
            // The amounts go into the in-memory balances and are saved at once, and Update shows
            // them on the next frame.
            Cristal = Cristal + CodeCristal;
            Coin = Coin + CodeCoin;
            PlayerPrefs.SetInt("Cristal", Cristal);
            PlayerPrefs.SetInt("Coin", Coin);

        }
        else
        {
            GameObject.Find("CanvasPlay/Canvas/InformativaSpecial").GetComponent<GestisciInformativa>().InserisciTesto(MexErr);
        }

    }


    /// <summary>
    /// Matches the text shown in the input field's Text child exactly, including case and spaces.
    /// For some entries the key passed on is a different string from the typed code, and the used
    /// flag is stored under that key. Any unlisted text shows "Invalid Bonus Code" and changes
    /// nothing.
    /// </summary>
    public void SpecialCodes()
    {
        string code = GameObject.Find("CanvasPlay/Canvas/InputField/Text").GetComponent<Text>().text;

        switch (code)
        {
            case "MrNovaCast":
                AttuaSpecialCodes("MrNovaCast","In regalo 800 cristalli solo per i fan di MrNovaCast!!!", "Codice già utilizzato!",800,8);
                break;

            case "NovaContestVideoGiochi":
                AttuaSpecialCodes("MrNovaContestVideoGiochi", "Complimenti per il primo premio! per te 16 cuori e 400 cristalli!!!", "Codice già utilizzato!", 400, 16);
                break;
            case "NovaContestApplicazioni":
                AttuaSpecialCodes("NovaContestApplicazioni", "Complimenti per il secondo premio! per te 8 cuori e 200 cristalli!!!", "Codice già utilizzato!", 200, 8);
                break;
            case "NovaContestCinema":
                AttuaSpecialCodes("NovaContestCinema", "Complimenti per il terzo premio! per te 4 cuori e 100 cristalli!!!", "Codice già utilizzato!", 100, 4);
                break;


            case "LoSviluppatoreHaUnCazzoPiuGrossoDelMio1":
                AttuaSpecialCodes("LoSviluppatoreHaUnCazzoPiuGrossoDelMio", "Giusto", "Codice già utilizzato!", 1000, 400);
                break;
            case "HoUnCazzoPiuGrossoDelloSviluppatore":
                // Both amounts are 0, so this entry only shows its message and adds nothing.
                AttuaSpecialCodes("HoUnCazzoPiuGrossoDelloSviluppatore", "Buciardo mo te torgo tutto", "Codice già utilizzato!", 0, 0);
                break;
            case "pixelharbor":
                AttuaSpecialCodes("pixelharbor", "Exclusive for pixelharbor follower 8 life and 250 cristal!!!!", "Code already used!", 250, 8);
                break;
            case "BetaTesterSpecialBonus":
                AttuaSpecialCodes("BetaTesterSpecialBonus", "Per i miei tester 8 vite e 400 cristalli!!!!", "Code already used!", 400, 8);
                break;
            case "sampleplayclub":
                AttuaSpecialCodes("SamplePlayClub", "800 cristalli solo per i fan di SamplePlayClub!!!", "Codice già utilizzato!", 800, 0);
                break;
            case "QORVEL":
                AttuaSpecialCodes("QORVEL", "800 cristalli solo per i fan di QORVEL!!!", "Codice già utilizzato!", 800, 0);
                break;
            case "marcobianchi":
                AttuaSpecialCodes("marcobianchi", "800 cristalli solo per i fan di Marco Bianchi!!!", "Codice già utilizzato!", 800, 0);
                break;
            case "LAGUNA":
                AttuaSpecialCodes("LAGUNA", "800 cristalli solo per i fan di LAGUNA!!!", "Codice già utilizzato!", 800, 0);
                break;
            case "Velora Show":
                AttuaSpecialCodes("Velora Show", "800 cristalli solo per i fan di Velora Show!!!", "Codice già utilizzato!", 800, 0);
                break;
            case "Lumo Pair":
                AttuaSpecialCodes("Lumo Pair", "800 cristalli solo per i fan di Lumo Pair!!!", "Codice già utilizzato!", 800, 0);
                break;
            case "crystaldiscount":
                AttuaSpecialCodes("crystaldiscount", "800 free crystal with this code!!!", "Codice already used!", 800, 0);
                break;
            case "ZetaStream":
                AttuaSpecialCodes("ZetaStream", "800 cristalli solo per i fan di ZetaStream!!!", "Codice già utilizzato!", 800, 0);
                break;
            case "Fizz Mixer":
                AttuaSpecialCodes("Fizz Mixer", "800 cristalli solo per i fan di Fizz Mixer!!!", "Codice già utilizzato!", 800, 0);
                break;



            default:
                GameObject.Find("CanvasPlay/Canvas/InformativaSpecial").GetComponent<GestisciInformativa>().InserisciTesto("Invalid Bonus Code");
                break;
        }
    }


}
