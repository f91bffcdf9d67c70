/*
 * Animates the object's color every 0.06 seconds through CambiaColore, each object with its own
 * random order and direction. The tag decides whether a renderer material, a UI Image or a UI Text
 * is tinted.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoCambiaColore : MonoBehaviour {
	
	float conta;
	float delta;
	bool avanti;
	private int Tipocolore;
	
	void Start () {
		delta = 0.06f;
		Tipocolore = Random.Range (1,7);
		// Starting with avanti false makes the first steps raise channels.
		avanti = false;
	}
	
	// Update is called once per frame
	void Update () {
		conta += Time.deltaTime;
		if (conta > delta) {
			// Resetting to zero drops any overshoot, so at most one step runs per frame.
			conta=0;

			if (gameObject.tag=="MattonellaFerma"){
				Color Colore = gameObject.GetComponent<Renderer>().material.color;
				
				gameObject.GetComponent<Renderer>().material.color = CambiaColore.RichiamaCambioColore (Colore.r, Colore.g, Colore.b, ref avanti, ref Tipocolore);
			}
			else if (gameObject.tag=="CambiaColorePulsante"){
				
				Color Colore = gameObject.GetComponent<Image>().color;
				gameObject.GetComponent<Image>().color = CambiaColore.RichiamaCambioColore (Colore.r, Colore.g, Colore.b, ref avanti, ref Tipocolore);
			}
			else{
				Color Colore = gameObject.GetComponent<Text>().color;
				gameObject.GetComponent<Text>().color = CambiaColore.RichiamaCambioColore (Colore.r, Colore.g, Colore.b, ref avanti, ref Tipocolore);
			}


			
			
		}
	}
}
