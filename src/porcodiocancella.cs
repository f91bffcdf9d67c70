using UnityEngine;

public class porcodiocancella : MonoBehaviour {

    public GameObject porcamadonna;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

    
        
	}
    /// <summary>
    /// Forwards to Inizializza on porcamadonna, which must be assigned in the Inspector.
    /// </summary>
    public void Diomerda()
    {
        porcamadonna.GetComponent<GestisciExporcamadonna>().Inizializza();
    
    }
}
