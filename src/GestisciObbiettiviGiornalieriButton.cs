/*
 * On click, finds GestisciGioco and opens the daily mission panel through its mission manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class GestisciObbiettiviGiornalieriButton : MonoBehaviour {
	
	void Start ()
    { 
	
	}
	
	void Update ()
    {
	
	}

    public void cliccato()
    {
        GameObject.Find("GestisciGioco").GetComponent<GestisciObbiettiviGiornalieri>().CreaCanvasObbiettivo();
    }

}
