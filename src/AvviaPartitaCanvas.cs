using UnityEngine;

/// <summary>
/// Starts a game from its panel.
/// </summary>
public class AvviaPartitaCanvas : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The first tile is spawned before the panel hides itself and stops taking input.
	/// </summary>
	public void AvviaPartita(){

		GameObject TowerBase = GameObject.Find("TowerBase");
		TowerBase.GetComponent<AggiungiCubo>().CreaMattonellaZ();
		gameObject.GetComponent<CanvasGroup>().alpha=0;
		gameObject.GetComponent<CanvasGroup>().interactable=false;
		gameObject.GetComponent<CanvasGroup>().blocksRaycasts=false;

	}
}
