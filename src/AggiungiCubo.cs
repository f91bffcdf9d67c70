/*
 * Runs one stacking round along the z axis. CreaMattonellaZ spawns a moving tile on a later frame
 * with the current length and the next color, and records it as MattonellaAttuale in GestisciGame.
 * FermaMattonellaZ then trims the stopped tile to its overlap with the previous one and drops the
 * excess as a falling offcut. The fields carry length, previous centre and last piece between
 * rounds, and Inizializza resets them to length 10 and centre 0.
 */
using UnityEngine;
using System.Collections;

public class AggiungiCubo : MonoBehaviour {

	public float DimensioneMattonella;
	public float PosizioneMattonella;
	public float PosizionePrecedente;
	private bool avanti;
	private int Tipocolore;
	public float Altezza = 5.5f;
	public GameObject MattPrec;
	Color Colore;

	void Start () {
		avanti = true;
		Colore= new Color (Random.Range(0.0f,1.0f),Random.Range(0.0f,1.0f), Random.Range(0.0f,1.0f));
		Inizializza ();
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void Inizializza(){
		Tipocolore = Random.Range (1, 7);
		Altezza=5.5f;
		DimensioneMattonella=10;
		PosizionePrecedente=0;
		PosizioneMattonella=0;

	}

	public void CreaMattonellaZ()
	{ 
		StartCoroutine(TrueCreaMattonellaZ());
	}

	private IEnumerator TrueCreaMattonellaZ(){ 
		// Waiting zero seconds still suspends the coroutine, so the tile appears on a later frame
		// and not inside the caller's call.
		yield return new WaitForSeconds(0);
		GameObject GestisciGioco = GameObject.Find("GestisciGioco");

		GestisciGioco.GetComponent<GestisciGame>().AllontanaTelecameraZ();
		GameObject MattonellaTipo = Resources.Load<GameObject> ("MattonellaZ");
		GameObject Mattonella = (GameObject)Instantiate (MattonellaTipo);
		Mattonella.transform.localScale = new Vector3(Mattonella.transform.localScale.x, Mattonella.transform.localScale.y, DimensioneMattonella);

		// Altezza is used here as the x coordinate and grows by one after each spawned tile.
		Vector3 PosizioneMattonellaCreata = new Vector3 (Altezza, 5, 10);
		Mattonella.transform.position = PosizioneMattonellaCreata;
		Colore = CambiaColore.RichiamaCambioColore (Colore.r, Colore.g, Colore.b, ref avanti, ref Tipocolore);
		Mattonella.GetComponent<Renderer>().material = GameObject.Find("GestisciGioco").GetComponent<GestisciMateriali>().MaterialeAttuale();
		Mattonella.GetComponent<Renderer>().material.color = Colore;
		Altezza++;
		GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().MattonellaAttuale=Mattonella;
	}

	

	/// <summary>
	/// Builds the falling offcut after a trim. MattPrec here is the trimmed piece just placed, so
	/// the offcut sits against its outer edge on the side given by direzione. For example, a
	/// trimmed piece at z 1.5 of length 7 with an overshoot of 3 forward gives an offcut of length
	/// 3 centred at 1.5 + 3.5 + 1.5 = 6.5.
	/// </summary>
	private void CreaMattonellaRottaZ(bool direzione, float differenza, GameObject MattPrec)
	{
		GameObject MattonellaTipo = Resources.Load<GameObject> ("MattonellaFermaZ");
		GameObject Mattonella = (GameObject)Instantiate (MattonellaTipo);
		float dimensionePrec = MattPrec.transform.localScale.z;
		float dimensioneSottile = differenza;
		float PosizioneMattonellaPrec = MattPrec.transform.position.z;
		float PosMatt = (dimensionePrec + dimensioneSottile) / 2;
		if (direzione)
		{
			PosMatt = PosizioneMattonellaPrec + dimensionePrec / 2 + differenza / 2;
		}
		else 
		{
			PosMatt = PosizioneMattonellaPrec - dimensionePrec / 2 - differenza / 2;
		}
		Vector3 PosizioneMattonellaCreata = new Vector3 (MattPrec.transform.position.x, MattPrec.transform.position.y, PosMatt);
		Mattonella.transform.position = PosizioneMattonellaCreata;
		Mattonella.transform.localScale = new Vector3(MattPrec.transform.localScale.x, MattPrec.transform.localScale.y, differenza);
		Mattonella.GetComponent<Renderer>().material = MattPrec.GetComponent<Renderer>().material;
		Mattonella.GetComponent<Renderer>().material.color=MattPrec.GetComponent<Renderer>().material.color;
		Mattonella.AddComponent<Rigidbody>();
		Mattonella.GetComponent<Rigidbody>().mass=5;
		Destroy(Mattonella, 5.0f);

	}


	/// <summary>
	/// Returns true only when the overshoot is under 0.25. A trim with an offcut returns false, and
	/// so does a game over, after GameOver has been called.
	/// </summary>
	public bool FermaMattonellaZ(GameObject MattonellaCorrente) 
	{ 
		GameObject GestisciGioco = GameObject.Find("GestisciGioco");
		GestisciGioco.GetComponent<GestisciGame>().AllontanaTelecamera();
		PosizioneMattonella = MattonellaCorrente.transform.position.z;
		DimensioneMattonella = MattonellaCorrente.transform.localScale.z;
		bool direzione = true;
		// Example: previous centre 0, length 10, and a tile stopped at z 3 give differenza 3,
		// direzione true and a new length of 7.
		float differenza = PosizioneMattonella - PosizionePrecedente;
		if (differenza < 0)
		{
			differenza *= -1;
			direzione = false;

		}
		float dimensionecalcolata = DimensioneMattonella - differenza;

		// With no overlap left the round ends and no stopped piece is made, although
		// PosizioneMattonella and DimensioneMattonella already hold the failed tile's values.
		if (dimensionecalcolata <= 0) 
		{ 
			GestisciGioco.GetComponent<GestisciGame>().GameOver(MattonellaCorrente);
			return false;
		} 

		// The overlap is centred halfway between the two centres: in the example, (3 + 0) / 2 =
		// 1.5.
		float PosMatt = PosizioneMattonella + PosizionePrecedente;
		PosMatt = PosMatt / 2;

		GameObject MattonellaTipo = Resources.Load<GameObject> ("MattonellaFermaZ");
		GameObject Mattonella = (GameObject)Instantiate (MattonellaTipo);

		Vector3 PosizioneMattonellaCreata = new Vector3 (MattonellaCorrente.transform.position.x, MattonellaCorrente.transform.position.y, PosMatt);

		Mattonella.transform.position = PosizioneMattonellaCreata;
		Mattonella.transform.localScale = new Vector3(MattonellaCorrente.transform.localScale.x, MattonellaCorrente.transform.localScale.y, dimensionecalcolata);
		Mattonella.GetComponent<Renderer>().material = MattonellaCorrente.GetComponent<Renderer>().material;
		Mattonella.GetComponent<Renderer>().material.color=MattonellaCorrente.GetComponent<Renderer>().material.color;

		float FM = DimensioneMattonella - dimensionecalcolata;
		DimensioneMattonella=dimensionecalcolata;
		PosizionePrecedente = Mattonella.transform.position.z;
		MattPrec = Mattonella;

		if (FM < 0.25) {
			return true;
		} else {
			CreaMattonellaRottaZ (direzione, differenza, MattPrec);
			return false;
		}

	}




}
