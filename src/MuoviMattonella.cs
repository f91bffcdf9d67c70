using UnityEngine;

/// <summary>
/// Slides the tile back and forth across the stack (MattonellaX along x, MattonellaY and
/// MattonellaZ along z) and stops it through NextCube when the big tap is pressed. Disabled, the
/// tile neither moves nor stops.
/// </summary>
public class MuoviMattonella : MonoBehaviour {

	/// <summary>
	/// Units per second of game time, and the farthest the kept pieces' centres stray from the
	/// centre: the tile turns once it is its own width (localScale.z) beyond that, far enough that a
	/// late tap misses the stack however wide it has grown.
	/// </summary>
	public float Velocita = 8f;
	public float Limite = 5f;
	private float direzione = 1;
	private int Stato;

	void Start () {
		// NextCube's stato: 0 for X tiles, 1 for Y tiles, 2 for Z tiles, as AutoPiazzaCubo passes them.
		Stato = 2;
		if (gameObject.name == "MattonellaX(Clone)")
		{
			Stato = 0;
		}
		if (gameObject.name == "MattonellaY(Clone)")
		{
			Stato = 1;
		}
		// The tile first heads for the centre of the stack.
		float Inizio = Stato == 0 ? transform.position.x : transform.position.z;
		if (Inizio > 0)
		{
			direzione = -1;
		}
	}

	void Update () {
		ProprietaBottone Tap = GameObject.Find("CanvasPlay/BigTap").GetComponent<ProprietaBottone>();
		if (Tap.Cliccato)
		{
			Tap.Cliccato = false;
			GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().NextCube(Stato, gameObject);
			return;
		}

		Vector3 Posizione = transform.position;
		float Passo = Velocita * Time.deltaTime * direzione;
		if (Stato == 0)
		{
			Posizione.x += Passo;
			if (Mathf.Abs(Posizione.x) >= Limite + transform.localScale.z)
			{
				direzione = Posizione.x > 0 ? -1 : 1;
			}
		}
		else
		{
			Posizione.z += Passo;
			if (Mathf.Abs(Posizione.z) >= Limite + transform.localScale.z)
			{
				direzione = Posizione.z > 0 ? -1 : 1;
			}
		}
		transform.position = Posizione;
	}
}
