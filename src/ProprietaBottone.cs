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

	public void Clicca()
	{
		Cliccato = true;
	}
}
