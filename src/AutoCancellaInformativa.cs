/*
 * Clears a UI Text five seconds after it becomes non-empty. Start overrides any inspector value of
 * autodistruzione.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoCancellaInformativa : MonoBehaviour {

	float conteggio;
	public float autodistruzione;

	// Use this for initialization
	void Start () {
		conteggio = 0;
		autodistruzione = 5;

	}
	
	// Update is called once per frame
	void Update () {

		if (conteggio == 0 && GetComponent<Text> ().text!=string.Empty) {

			conteggio=autodistruzione;}

		// If the text is cleared elsewhere mid-count, the leftover time is kept for the next
		// message.
		if (conteggio!=0 && GetComponent<Text> ().text!=string.Empty){
			conteggio-=Time.deltaTime;}
		if (conteggio < 0 && GetComponent<Text> ().text!=string.Empty) {
			GetComponent<Text> ().text=string.Empty;
			conteggio=0;
		}

	}
}
