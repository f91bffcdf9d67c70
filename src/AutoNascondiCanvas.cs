/*
 * After more than three seconds, hides the object's CanvasGroup and stops its input, reapplying
 * that every frame.
 */
using UnityEngine;

public class AutoNascondiCanvas : MonoBehaviour {

	float conta;

	void Start () {
		conta=0;
	}
	
	// Update is called once per frame
	void Update () {
		if (conta>3){
			gameObject.GetComponent<CanvasGroup>().alpha=0;
			gameObject.GetComponent<CanvasGroup>().interactable=false;
			gameObject.GetComponent<CanvasGroup>().blocksRaycasts=false;
		}
		else{
			conta+=Time.deltaTime;
		}
	}
}
