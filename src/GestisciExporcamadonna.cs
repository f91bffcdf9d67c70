/*
 * Animates an experience bar upward from the previously saved experience to the current one, then
 * handles the level-up reward when a match ends. Inizializza reads both values from PlayerPrefs.
 * Update then steps the shown experience by 0.5 every 0.02 seconds and redraws the level text and
 * slider until it reaches the current value. FinePartita reloads the values and compares the
 * computed level with the stored one.
 */
using UnityEngine;
using UnityEngine.UI;
public class GestisciExporcamadonna : MonoBehaviour {

    private float conta;
    private float expattuale;
    private float exprecedente;
    private float deltaExp;
    /// <summary>
    /// Seconds between animation steps.
    /// </summary>
    private float delta = 0.02f;
    private int LivelloArrivato;
	// Use this for initialization
	void Start () {
        Inizializza();
	}
	
	// Update is called once per frame
	void Update () {
        AnimazioneMovimento();
	}

    public void Inizializza() 
    {       
        expattuale = PlayerPrefs.GetInt("Experience");
        exprecedente = PlayerPrefs.GetInt("ExperiencePrecedente");

        // The bar starts from the previous experience, so only the newly gained amount is
        // animated.
        deltaExp = exprecedente;
    }


    private void AnimazioneMovimento() 
    {
        conta += Time.deltaTime;
        if (conta > delta)
        {
            // Resetting to zero rather than subtracting means at most one step per frame.
            conta = 0;
            if (deltaExp < expattuale)
            {
                deltaExp += 0.5f;
                CalcolaLivello(deltaExp);
            }
            else 
            {
                if (expattuale > 0)
                {
                    CalcolaLivello(expattuale);
                }
                Destroy(gameObject.GetComponent<GestisciExp>());
            }
          
        }
    }

    public int ExternalCalcolaLivello(float numero) 
    {

        float sommaExpTotali = 0;
        float contatore = 0;
        float livelloPlayer = 1;
        float aumentoExp = 0.5f;
        
        // Experience is counted in 0.5 steps, and level L needs L*10 within the level, so 10 gives
        // level 2 and 30 gives level 3. Because of the do-while, input of 0 or less still returns
        // level 1.
        do 
        {
            sommaExpTotali += aumentoExp;
            contatore += aumentoExp;
            if (contatore >= (livelloPlayer* 10))
            {
                livelloPlayer += 1;
                contatore = 0;
            }
            
        } while (numero > sommaExpTotali);

        return ((int)livelloPlayer);

    }

    private void CalcolaLivello(float numero)
    {

        float sommaExpTotali = 0;
        float contatore = 0;
        float livelloPlayer = 1;
        float aumentoExp = 0.5f;

        do
        {
            sommaExpTotali += aumentoExp;
            contatore += aumentoExp;
            if (contatore >= (livelloPlayer * 10))
            {
                livelloPlayer += 1;
                contatore = 0;
            }

        } while (numero > sommaExpTotali);

        // The slider spans the current level's requirement.
        GetComponentInChildren<Slider>().maxValue = livelloPlayer *10;
        GetComponentInChildren<Slider>().value = contatore-1;
        GetComponent<Text>().text = "Level  " + livelloPlayer.ToString();
    }

    public void FinePartita() 
    {
        
        Inizializza();        
        int LivelloPrecedente = PlayerPrefs.GetInt("LivelloPrecedente",1);
        int LivelloAttuale = ExternalCalcolaLivello(expattuale);
        // Crystals are given only above the stored level, which is then saved so the same level is
        // not rewarded twice.
        if (LivelloAttuale > LivelloPrecedente)
        {
            int amount = LivelloAttuale * 10;
            GameObject gameObject = GameObject.Find("GestisciGioco");
            gameObject.GetComponent<GestisciGame>().AggiungiCristal(amount);
            PlayerPrefs.SetInt("LivelloPrecedente", LivelloAttuale);
            GameObject.Find("CanvasGameOver/LevelUp").GetComponent<Text>().text = "Level up! you earned "+ amount+" cristal!";
            GameObject CristalPlusObject = Resources.Load<GameObject>("CristalPlus");
            GameObject ccc = Instantiate(CristalPlusObject);
            ccc.transform.position = GameObject.Find("CanvasGameOver/LevelUp").transform.position;
            ccc.transform.LookAt(Camera.main.transform.position);
            // Flips the effect to face away from the camera.
            ccc.transform.forward = -ccc.transform.forward;
            Destroy(ccc, 1);

        }
        
    }
}
