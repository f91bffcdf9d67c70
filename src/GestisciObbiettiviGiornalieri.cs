/*
 * Manages one daily mission kept in PlayerPrefs. At Start the current day/month/year string is
 * compared with the stored DataCristalliGiornalieri value; when they differ, a new random mission
 * is assigned and GestisciGame.FirstDayPlay is set. ControllaObbiettivoGiornaliero checks the
 * active mission against counters on GestisciGame. On success it shows a completion canvas and
 * pays 30 crystals, and the completion flag then blocks further payouts until a new mission is
 * assigned. CreaCanvasObbiettivo shows the mission name and marks it completed when that flag is
 * set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GestisciObbiettiviGiornalieri : MonoBehaviour
{
    private string lingua;
    void Start()
    {
        lingua = Application.systemLanguage.ToString();
        string s;
        // The fields are not zero-padded, e.g. day 5 of month 3 gives "5/3/" plus the year, so the
        // stored value only matches if it uses the same format.
        s = System.DateTime.Now.Day.ToString() + "/" + System.DateTime.Now.Month.ToString() + "/" + System.DateTime.Now.Year.ToString();
        string data = PlayerPrefs.GetString("DataCristalliGiornalieri", string.Empty);

        if (s != data)
        {
            AssegnaNuovoObbiettivo();

            GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().FirstDayPlay = true;
        }

    }
    void Update()
    {

    }

    public void CreaCompleteObbiettivo(string TestoMissione)
    {
        GameObject Canvas = Resources.Load("CanvasCompleteDailyMission") as GameObject;
        GameObject STax = Instantiate(Canvas) as GameObject;
        STax.gameObject.transform.FindChild("NomeMissione").GetComponent<Text>().text = TestoMissione;
        
        
        // Needs GestisciGame on this same GameObject, unlike Start, which looks it up by name.
        this.GetComponent<GestisciGame>().AggiungiCristal(30);
        // Once this flag is 1, ControllaObbiettivoGiornaliero skips every check, so the reward is
        // paid once per mission.
        PlayerPrefs.SetInt("CompletatoObbiettivoGiornaliero", 1);
    }
    public void CreaCanvasObbiettivo()
    {
        string Nome = GetNomeObbiettivo();
        GameObject Canvas = Resources.Load("CanvasDailyMission") as GameObject;
        GameObject STax = Instantiate(Canvas) as GameObject;
        STax.gameObject.transform.FindChild("NomeMissione").GetComponent<Text>().text= Nome;
        StartCoroutine(ControllaObbiettivoVisual(STax));
    }
    IEnumerator ControllaObbiettivoVisual(GameObject Mattonella)
    {
        // The flag is read after a short delay, and the suffix is appended to the existing Fisso
        // text of the panel just instantiated.
        yield return new WaitForSeconds(0.01f);
        int Completato = PlayerPrefs.GetInt("CompletatoObbiettivoGiornaliero");
        if (Completato == 1)
        {
            if(lingua=="Italian")
            {
            Mattonella.gameObject.transform.FindChild("Fisso").GetComponent<Text>().text += "\nCompletata";
            }
            else
            {
                Mattonella.gameObject.transform.FindChild("Fisso").GetComponent<Text>().text += "\nCompleted";
            }
        }
    }

    public void ApriMenuCompraCristalli()
    {
        GameObject Canvas = Resources.Load("CanvasAcquistaCristalli") as GameObject;
        GameObject STax = Instantiate(Canvas) as GameObject;
    }

    public void AssegnaNuovoObbiettivo()
    {
        // The integer Range excludes the upper bound, so the mission is 1, 2 or 3.
        int NumeroDaGenerare=Random.Range(1, 4);
        PlayerPrefs.SetInt("ObbiettivoGiornaliero", NumeroDaGenerare);
        // Resets the completion flag and the consecutive-games counter, so the new mission starts
        // from zero.
        PlayerPrefs.SetInt("CompletatoObbiettivoGiornaliero", 0);
        PlayerPrefs.SetInt("MissionNumPartiteConsecutive", 0);
    }
    public string GetNomeObbiettivo()
    {
        string Nome = string.Empty;
        int Completato = PlayerPrefs.GetInt("CompletatoObbiettivoGiornaliero");
        int NumMission = PlayerPrefs.GetInt("ObbiettivoGiornaliero");
        // English is the default and is swapped for Italian only when lingua is "Italian"; an
        // unknown mission number returns an empty string.
        switch (NumMission)
        {
            case 1:
                Nome = "Reach at least a score of 30";
                if(lingua=="Italian")
                {
                    Nome = "Raggiungi un punteggio di almeno 30";
                }
                break;
            case 2:
                Nome = "Obtain at least 3 Perfect";
                if (lingua == "Italian")
                {
                    Nome = "Esegui almeno 3 Perfect";
                }
                break;
            case 3:
                Nome = "Play 5 times";
                if (lingua == "Italian")
                {
                    Nome = "Gioca 5 partite";
                }
                break;           
        }
        return Nome;
    }

    public void ControllaObbiettivoGiornaliero()
    {
        int NumMission = PlayerPrefs.GetInt("ObbiettivoGiornaliero");
        string Nome = string.Empty;
        int Completato = PlayerPrefs.GetInt("CompletatoObbiettivoGiornaliero");
       if(Completato==0)
        {
            // The thresholds are 30 for LivelloMax, 3 for MissionNumeroPerfect and 5 for the
            // stored consecutive-games count. Each is met at equality, e.g. exactly 5 games
            // completes mission 3.
            switch(NumMission)
            {
                case 1:
                    Nome = GetNomeObbiettivo();
                    if(this.GetComponent<GestisciGame>().LivelloMax>=30)
                    {
                        CreaCompleteObbiettivo(Nome);
                    }
                    break;
                case 2:
                    Nome = GetNomeObbiettivo();
                    if (this.GetComponent<GestisciGame>().MissionNumeroPerfect >= 3)
                    {
                        CreaCompleteObbiettivo(Nome);
                    }
                    break;
                case 3:
                    Nome = GetNomeObbiettivo();
                    int Contapartite = PlayerPrefs.GetInt("MissionNumPartiteConsecutive");
                    if (Contapartite >= 5)
                    {
                        CreaCompleteObbiettivo(Nome);
                    }
                    break;
                    
            }
        }      
    }
}
