/*
 * Runs a stacking round for tiles that rise vertically. CreaMattonellaY places each new
 * MattonellaY tile one unit higher than the last. FermaMattonellaY compares the tile's z position
 * with the previous centre, keeps the overlap as a MattonellaFermaY piece and drops the rest as a
 * physics offcut. Call Inizializza before a new game, since it resets the height to 10.5, the
 * length to 10 and the previous centre to 0, and draws a fresh color order.
 */
using UnityEngine;
using System.Collections;

public class AggiungiCuboY : MonoBehaviour {

	public float DimensioneMattonella;
	public float PosizioneMattonella;
	public float PosizionePrecedente;
	private bool avanti;
	private Color Colore;
	public float Altezza = 10.5f;
	public GameObject MattPrec;
	private int Tipocolore;

	void Start () {
		avanti = true;
		Colore= new Color (Random.Range(0.6f,1),Random.Range(0.6f,1), Random.Range(0.6f,1));
		Colore= new Color (Random.Range(0.0f,1.0f),Random.Range(0.0f,1.0f), Random.Range(0.0f,1.0f));
		Inizializza ();

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void Inizializza(){
		Tipocolore = Random.Range (1, 7);
		Altezza=10.5f;
		DimensioneMattonella=10;
		PosizionePrecedente=0;
		PosizioneMattonella=0;
	}

	
	public void CreaMattonellaY()
	{ 
		StartCoroutine(TrueCreaMattonellaY());
	}
	
	private IEnumerator TrueCreaMattonellaY(){ 
		// Yields once, so the new tile is built on a later frame than the call to CreaMattonellaY.
		yield return new WaitForSeconds(0);
		GameObject GestisciGioco = GameObject.Find("GestisciGioco");
		
		GestisciGioco.GetComponent<GestisciGame>().AllontanaTelecameraY();
		GameObject MattonellaTipo = Resources.Load<GameObject> ("MattonellaY");
		GameObject Mattonella = (GameObject)Instantiate (MattonellaTipo);
		Mattonella.transform.localScale = new Vector3(Mattonella.transform.localScale.x, Mattonella.transform.localScale.y, DimensioneMattonella);
		
		// Tiles spawn directly above the origin, and Altezza rises by one after each spawn.
		Vector3 PosizioneMattonellaCreata = new Vector3 (0, Altezza, 0);
		
		Mattonella.transform.position = PosizioneMattonellaCreata;
		Colore = CambiaColore.RichiamaCambioColore (Colore.r, Colore.g, Colore.b, ref avanti, ref Tipocolore);
		Mattonella.GetComponent<Renderer>().material = GameObject.Find("GestisciGioco").GetComponent<GestisciMateriali>().MaterialeAttuale();
		Mattonella.GetComponent<Renderer>().material.color = Colore;
		Altezza++;
		GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().MattonellaAttuale=Mattonella;
	}

	/// <summary>
	/// Places the excess against the outer edge of the trimmed piece. Example: a trimmed piece at z
	/// -1 of length 6 with an overshoot of 2 backwards gives an offcut centred at -1 - 3 - 1 = -5,
	/// spanning -6 to -4.
	/// </summary>
	private void CreaMattonellaRottaY(bool direzione, float differenza, GameObject MattPrec)
	{
		GameObject MattonellaTipo = Resources.Load<GameObject> ("MattonellaFermaY");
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
		// The offcut gets physics so it falls, and it is destroyed five seconds later.
		Mattonella.AddComponent<Rigidbody>();
		Mattonella.GetComponent<Rigidbody>().mass=5;
		Destroy(Mattonella, 5.0f);
		
	}
	
	
	/// <summary>
	/// Returns true only when the overshoot is under 0.25. An offcut or a game over both return
	/// false.
	/// </summary>
	public bool FermaMattonellaY(GameObject TowerBase) 
	{ 
		GameObject GestisciGioco = GameObject.Find("GestisciGioco");
		GestisciGioco.GetComponent<GestisciGame>().AllontanaTelecamera();
		PosizioneMattonella = TowerBase.transform.position.z;
		DimensioneMattonella = TowerBase.transform.localScale.z;
		bool direzione = true;
		// Example: previous centre 0, length 8, and a tile stopped at z -2 give differenza 2,
		// direzione false, a new length of 6 and a centre of -1.
		float differenza = PosizioneMattonella - PosizionePrecedente;
		if (differenza < 0)
		{
			differenza *= -1;
			direzione = false;
			
		}
		float dimensionecalcolata = DimensioneMattonella - differenza;
		
		// Zero or negative overlap ends the game; no stopped piece is created and MattPrec keeps
		// the last good piece.
		if (dimensionecalcolata <= 0) 
		{ 
			GestisciGioco.GetComponent<GestisciGame>().GameOver(TowerBase);
			return false;
		} 
		
		float PosMatt = PosizioneMattonella + PosizionePrecedente;
		PosMatt = PosMatt / 2;
		
		GameObject MattonellaTipo = Resources.Load<GameObject> ("MattonellaFermaY");
		GameObject Mattonella = (GameObject)Instantiate (MattonellaTipo);
		
		Vector3 PosizioneMattonellaCreata = new Vector3 (TowerBase.transform.position.x, TowerBase.transform.position.y, PosMatt);
		
		Mattonella.transform.position = PosizioneMattonellaCreata;
		Mattonella.transform.localScale = new Vector3(TowerBase.transform.localScale.x, TowerBase.transform.localScale.y, dimensionecalcolata);
		Mattonella.GetComponent<Renderer>().material = TowerBase.GetComponent<Renderer>().material;
		Mattonella.GetComponent<Renderer>().material.color=TowerBase.GetComponent<Renderer>().material.color;
		
		// FM is the overshoot, taken before the length is replaced, and decides whether an offcut
		// is needed.
		float FM = DimensioneMattonella - dimensionecalcolata;
		DimensioneMattonella=dimensionecalcolata;
		PosizionePrecedente = Mattonella.transform.position.z;
		MattPrec = Mattonella;
		
		if (FM < 0.25) {
			return true;
		} else {
			CreaMattonellaRottaY (direzione, differenza, MattPrec);
			return false;
		}
		
	}
	
}
