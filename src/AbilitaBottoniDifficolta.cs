/*
 * Swaps one chooser button for a set of difficulty buttons by toggling the visibility and input of
 * their CanvasGroups.
 */
using UnityEngine;

public class AbilitaBottoniDifficolta : MonoBehaviour {

	public CanvasGroup BottoneSceltaDifficolta;
	public CanvasGroup[] BottoniDifficota;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Hides and disables the chooser first, then makes each array entry fully visible and
	/// clickable.
	/// </summary>
	public void SbloccaBottoniDifficolta(){
		BottoneSceltaDifficolta.alpha = 0;
		BottoneSceltaDifficolta.interactable = false;
		BottoneSceltaDifficolta.blocksRaycasts = false;
		foreach (CanvasGroup Bottone in BottoniDifficota) {
			Bottone.alpha = 1;
			Bottone.interactable = true;
			Bottone.blocksRaycasts = true;		
		}
		
	}

}
