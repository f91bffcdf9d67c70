using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The big tap over the play area: Cliccato is set when it is pressed, and the moving tile clears
/// it when it stops.
/// </summary>
public class ProprietaBottone : MonoBehaviour {

	public bool Cliccato;

	void Start () {
		GetComponent<Button>().onClick.AddListener(Clicca);
	}

	void Update () {

	}

	/// <summary>
	/// Only a tap during a run counts, so a tap on the menus does not stop the next run's first tile.
	/// </summary>
	public void Clicca()
	{
		if (!GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().GameFinish)
		{
			Cliccato = true;
		}
	}
}
