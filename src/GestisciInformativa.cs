/*
 * Shows a temporary message on this object's Text and puts back the text captured at Start once
 * four seconds pass without another InserisciTesto call.
 */
using UnityEngine;
using UnityEngine.UI;

public class GestisciInformativa : MonoBehaviour {

    private string BaseInformativa;
    private float conta=0;
    private float finoa = 4;
    void Start()
    {
        conta = 0;
        finoa = 4;
        BaseInformativa = this.gameObject.GetComponent<Text>().text;
    }
    void Update ()
    {
        conta += Time.deltaTime;
        if (conta > finoa)
        {
            this.gameObject.GetComponent<Text>().text=BaseInformativa;
        }
	}

    public void InserisciTesto(string testo)
    {
        this.gameObject.GetComponent<Text>().text = testo;
        conta = 0;
    }

}
