/*
 * Each frame, passes the renderer's current material color to CambiaColore.RichiamaCambioColore
 * and applies the color it returns. avanti and Tipocolore are passed by ref, so any changes the
 * helper makes carry over to the next frame.
 */
using UnityEngine;

public class richiamacambio : MonoBehaviour {
    private  bool avanti;
    private int Tipocolore;
    // Use this for initialization
    void Start() {
        avanti = true;
        // The int overload of Random.Range excludes its upper bound, so Tipocolore starts between
        // 1 and 6.
        Tipocolore = Random.Range(1,7);
        Tipocolore = Mathf.Abs(Tipocolore);

    }

    // Update is called once per frame
    void Update() {
        cambiacolore();
    }
    public void cambiacolore()
    {
        Color colorecorrente = this.gameObject.GetComponent<Renderer>().material.color;
       
         this.gameObject.GetComponent<Renderer>().material.color = CambiaColore.RichiamaCambioColore(colorecorrente.r, colorecorrente.g, colorecorrente.b, ref avanti,ref Tipocolore);
    }
}
