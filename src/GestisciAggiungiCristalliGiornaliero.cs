/*
 * Offers a once-a-day crystal grant. Start compares today's date with the date saved at the last
 * claim, and either shows the offer text or removes its own object. Distruggimi pays the crystals
 * through GestisciGame, saves the date and removes the object. The claim counts only when
 * Distruggimi runs.
 */
using UnityEngine;
using System.Text;
using System;
using System.Security.Cryptography;
using UnityEngine.UI;

public class GestisciAggiungiCristalliGiornaliero : MonoBehaviour
{
    // Use this for initialization
    private int numeroCristalliGiorno = 30;
    public Text testo;

    void Start()
    {
        string lingua = Application.systemLanguage.ToString();
        // The date is day, month and year joined by slashes, with no zero padding. Distruggimi
        // builds it the same way, so both strings match on the same day.
        string oggi = Convert.ToString(DateTime.Now.Day) + "/" + Convert.ToString(DateTime.Now.Month) + "/" + Convert.ToString(DateTime.Now.Year);
        string Data = PlayerPrefs.GetString("DataCristalliGiornalieri", string.Empty);
        if (oggi != Data)
        {
            // Only English and Italian set the text; any other system language leaves testo as it
            // is in the scene.
            switch (lingua)
            {
                case "English":
                    testo.text = "For you " + numeroCristalliGiorno + " Crystal for daily access!";
                    break;
                case "Italian":
                    testo.text = "Ecco a te " + numeroCristalliGiorno + " Cristalli per l'accesso giornaliero";
                    break;
            };
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Distruggimi()
    {
        GameObject Game = GameObject.Find("GestisciGioco");
        Game.GetComponent<GestisciGame>().AggiungiCristal(numeroCristalliGiorno);
        string oggi = Convert.ToString(DateTime.Now.Day) + "/" + Convert.ToString(DateTime.Now.Month) + "/" + Convert.ToString(DateTime.Now.Year);
        PlayerPrefs.SetString("DataCristalliGiornalieri",oggi);
        Destroy(this.gameObject);
    }
}
