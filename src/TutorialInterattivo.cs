/*
 * Shows a one-time guide canvas a few seconds into the scene. Update adds up elapsed time, and
 * after 4 seconds it tries the red Mistery Spin hint. From 4.5 seconds on it also tries the rules
 * text, but only for early levels. Both paths create the canvas through CreaMike and then fill it
 * through ModificaTesto, and the creato flag stops further attempts once either path succeeds.
 */
using UnityEngine;
using UnityEngine.UI;


public class TutorialInterattivo : MonoBehaviour {

    private float conta;
    private bool creato = false;
    private float delta = 4.5f;
    private float deltaSpinButton = 4.0f;
  

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        conta += Time.deltaTime;
        // The spin hint is checked first, so it wins when both thresholds are passed in the same
        // frame; if its conditions fail, both checks repeat every frame until one of them
        // succeeds.
        if (conta > deltaSpinButton && creato==false)
        {
            if (this.gameObject.transform.localScale.z < 5f && GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().Cristal>10 && !GameObject.Find("PowerUp").GetComponent<GestisciPowerUp>().PressioneSpin)
            {
                GameObject richiamo = CreaMike();
                ModificaTesto(2);
                creato = true;
            }
        }
        // For example, at 4.2 s only the spin check can run, while at 4.6 s the rules text is
        // tried as well.
        if (conta > delta && creato == false)
        {
            TrueCreaInterattivo();
        }
        
	}

    private GameObject CreaMike()
    {
        // ModificaTesto finds this canvas by its clone name, so it must be instantiated before any
        // text is set.
        GameObject prendiMiniCanvas = Resources.Load("CanvasGuidaRcodio") as GameObject;
        GameObject prendiMikeCopia = Instantiate(prendiMiniCanvas) as GameObject;
        GameObject richiamo = Resources.Load("TutorialMikeInterattivo") as GameObject;
        return richiamo;
    }

    public void TrueCreaInterattivo()
    {
        
        if (GameObject.Find("TutorialMikeInterattivo(Clone)") == null && GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().LivelloMax <= 4)
        {
            GameObject richiamo = CreaMike();
            ModificaTesto(1);
            creato = true;
        }
    }

    void ModificaTesto(int NumeroTesto)
    {
        GameObject RichiamoMiniCanvasText = GameObject.Find("CanvasGuidaRcodio(Clone)");
        string lingua;
        lingua = Application.systemLanguage.ToString();
        
        
        // Case 1 is the game rules text, and case 2 turns the image red and shows the spin hint;
        // the English text is written first and is replaced only when the system language name is
        // Italian.
        switch(NumeroTesto)
        {
            case 1:
                RichiamoMiniCanvasText.GetComponentInChildren<Text>().text = "Tap the screen to stop the blocs, place it perfectly on cube/stack or it will cut and you pass to next stack, The highest stack is your score, the game ends when you tap and the blocs is completely out the stack";
                if (lingua == "Italian")
                    RichiamoMiniCanvasText.GetComponentInChildren<Text>().text = "Clicca lo schermo per piazzare il cubo, cerca di pizzarlo in linea con la pila o verrà tagliato un pezzo e passerai alla pila successiva, il punteggio è la pila piu alta, perdi quando piazzi un cubo fuori da una pila";
                break;
            case 2:
                RichiamoMiniCanvasText.GetComponentInChildren<Image>().color = Color.red;
                RichiamoMiniCanvasText.GetComponentInChildren<Text>().text = "You Get Stuck? Try the Mistery Spin for Random Bonus!";
                if (lingua == "Italian")
                    RichiamoMiniCanvasText.GetComponentInChildren<Text>().text = "Ti trovi in difficoltà? Prova la Mistery Spin per un Bonus casuale!";
                break;
        }
    }
}
