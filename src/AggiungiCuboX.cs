/*
 * Runs the same stacking round as the z variant, but measured on the x axis. CreaMattonellaX
 * spawns a moving MattonellaX tile. FermaMattonellaX keeps the overlap with the previous tile as a
 * MattonellaFermaX piece and throws the excess off with physics. DimensioneMattonella,
 * PosizionePrecedente and MattPrec carry the trimmed length, the last x centre and the last piece
 * into the next round.
 */
using UnityEngine;
using System.Collections;

public class AggiungiCuboX : MonoBehaviour {

	public float DimensioneMattonella;
	public float PosizioneMattonella;
	public float PosizionePrecedente;
	private bool avanti;
	public float Altezza;
	public GameObject MattPrec;
	Color Colore;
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
		// Random.Range with integer arguments excludes the maximum, so this picks a color order
		// from 1 to 6.
		Tipocolore = Random.Range (1, 7);
		Altezza=5.5f;
		DimensioneMattonella=10;
		PosizionePrecedente=0;
		PosizioneMattonella=0;
		
	}
	
	public void CreaMattonellaX()
	{ 
		StartCoroutine(TrueCreaMattonellaX());
	}
	
	private IEnumerator TrueCreaMattonellaX(){ 
		yield return new WaitForSeconds(0);
		GameObject GestisciGioco = GameObject.Find("GestisciGioco");
		GestisciGioco.GetComponent<GestisciGame>().AllontanaTelecameraX();
		GameObject MattonellaTipo = Resources.Load<GameObject> ("MattonellaX");
		GameObject Mattonella = (GameObject)Instantiate (MattonellaTipo);
		Mattonella.transform.localScale = new Vector3(Mattonella.transform.localScale.x, Mattonella.transform.localScale.y, DimensioneMattonella);
		
		// The new tile starts at x 0 with Altezza as its z coordinate, which rises by one after
		// each spawn.
		Vector3 PosizioneMattonellaCreata = new Vector3 (0, 5, Altezza);
		
		Mattonella.transform.position = PosizioneMattonellaCreata;
		// The previous tile's color is fed back in, and avanti and Tipocolore are updated by
		// reference, so the color trend continues from tile to tile.
		Colore = CambiaColore.RichiamaCambioColore (Colore.r, Colore.g, Colore.b, ref avanti, ref Tipocolore);
		Mattonella.GetComponent<Renderer>().material = GameObject.Find("GestisciGioco").GetComponent<GestisciMateriali>().MaterialeAttuale();
		Mattonella.GetComponent<Renderer>().material.color = Colore;
		Altezza++;
		GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().MattonellaAttuale=Mattonella;
	}
	
	
	
	/// <summary>
	/// The offcut is offset along x from the trimmed piece by half of each length, on the side
	/// given by direzione, while its own length goes into the z scale.
	/// </summary>
	private void CreaMattonellaRottaX(bool direzione, float differenza, GameObject MattPrec)
	{
		GameObject MattonellaTipo = Resources.Load<GameObject> ("MattonellaFermaX");
		GameObject Mattonella = (GameObject)Instantiate (MattonellaTipo);
		float dimensionePrec = MattPrec.transform.localScale.z;
		float dimensioneSottile = differenza;
		float PosizioneMattonellaPrec = MattPrec.transform.position.x;
		float PosMatt = (dimensionePrec + dimensioneSottile) / 2;
		if (direzione)
		{
			PosMatt = PosizioneMattonellaPrec + dimensionePrec / 2 + differenza / 2;
		}
		else 
		{
			PosMatt = PosizioneMattonellaPrec - dimensionePrec / 2 - differenza / 2;
		}
		Vector3 PosizioneMattonellaCreata = new Vector3 (PosMatt,MattPrec.transform.position.y, MattPrec.transform.position.z);
		Mattonella.transform.position = PosizioneMattonellaCreata;
		Mattonella.transform.localScale = new Vector3(MattPrec.transform.localScale.x, MattPrec.transform.localScale.y,differenza);
		Mattonella.GetComponent<Renderer>().material = MattPrec.GetComponent<Renderer>().material;
		Mattonella.GetComponent<Renderer>().material.color=MattPrec.GetComponent<Renderer>().material.color;
		Mattonella.AddComponent<Rigidbody>();
		Mattonella.GetComponent<Rigidbody>().mass=5;
		Destroy(Mattonella, 5.0f);
		
	}
	
	
	/// <summary>
	/// Returns true only for an overshoot under 0.25. Both a trim with an offcut and a game over
	/// return false.
	/// </summary>
	public bool FermaMattonellaX(GameObject TowerBase) 
	{ 
		GameObject GestisciGioco = GameObject.Find("GestisciGioco");
		GestisciGioco.GetComponent<GestisciGame>().AllontanaTelecamera();
		PosizioneMattonella = TowerBase.transform.position.x;
		// The tile's length is read from its z scale, while its offset is measured on x.
		DimensioneMattonella = TowerBase.transform.localScale.z;
		bool direzione = true;
		float differenza = PosizioneMattonella - PosizionePrecedente;
		if (differenza < 0)
		{
			differenza *= -1;
			direzione = false;
		}
		
		float dimensionecalcolata = DimensioneMattonella - differenza;
		if (dimensionecalcolata <= 0) 
		{ 
			GestisciGioco.GetComponent<GestisciGame>().GameOver(TowerBase);
			return false;
		} 
		
		// Example: previous centre 0, length 10, and a tile stopped at x -4 give differenza 4,
		// direzione false, a new length of 6 and a centre of -2.
		float PosMatt = PosizioneMattonella + PosizionePrecedente;
		PosMatt = PosMatt / 2;
		
		GameObject MattonellaTipo = Resources.Load<GameObject> ("MattonellaFermaX");
		GameObject Mattonella = (GameObject)Instantiate (MattonellaTipo);
		
		Vector3 PosizioneMattonellaCreata = new Vector3 (PosMatt,TowerBase.transform.position.y, TowerBase.transform.position.z);
		
		Mattonella.transform.position = PosizioneMattonellaCreata;
		Mattonella.transform.localScale = new Vector3(TowerBase.transform.localScale.x, TowerBase.transform.localScale.y, dimensionecalcolata);
		Mattonella.GetComponent<Renderer>().material = TowerBase.GetComponent<Renderer>().material;
		Mattonella.GetComponent<Renderer>().material.color=TowerBase.GetComponent<Renderer>().material.color;
		
		// FM equals the overshoot. It is measured before DimensioneMattonella is overwritten with
		// the trimmed length that the next tile will use.
		float FM = DimensioneMattonella - dimensionecalcolata;
		DimensioneMattonella=dimensionecalcolata;
		PosizionePrecedente = Mattonella.transform.position.x;
		MattPrec = Mattonella;
		
		// Even below the tolerance the piece is still shortened by the small overshoot; only the
		// offcut is skipped.
		if (FM < 0.25)
		{
			return true;
		}
		else
		{
			CreaMattonellaRottaX(direzione, differenza, MattPrec);
			return false;
		}
		
	}
	
}
