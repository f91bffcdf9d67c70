/*
 * Keeps the sound setting in the "Audio" pref, where 1 means muted and a missing key reads 0.
 * Muted shows the Abilitato indicator and turns off the main camera's AudioListener and
 * TowerBase's PlayMultySound. Start applies this only when the setting is muted, and SwitchAudio
 * flips all three and saves the new value.
 */
using UnityEngine;

public class GestisciAudio : MonoBehaviour
{

    // Use this for initialization
    private int Audio;
    void Start()
    {
        Audio=PlayerPrefs.GetInt("Audio");

        if (Audio == 1)
        {
            GameObject.Find("CanvasInformative/Canvas/Audio/Abilitato").GetComponent<CanvasGroup>().alpha = 1f;
            Camera.main.GetComponent<AudioListener>().enabled = false;
            GameObject.Find("TowerBase").GetComponent<PlayMultySound>().abilitato=false;           
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SwitchAudio()
    {
        // The indicator's alpha serves as the current state, with 1 meaning muted, so it must stay
        // in step with the saved pref.
        if (GameObject.Find("CanvasInformative/Canvas/Audio/Abilitato").GetComponent<CanvasGroup>().alpha==1)
        {
            //riprende
            GameObject.Find("CanvasInformative/Canvas/Audio/Abilitato").GetComponent<CanvasGroup>().alpha = 0f;
            Camera.main.GetComponent<AudioListener>().enabled = true;
            GameObject.Find("TowerBase").GetComponent<PlayMultySound>().abilitato = true;
            PlayerPrefs.SetInt("Audio", 0);
   
        }
        else
        {
            GameObject.Find("CanvasInformative/Canvas/Audio/Abilitato").GetComponent<CanvasGroup>().alpha = 1f;
            Camera.main.GetComponent<AudioListener>().enabled = false;
            GameObject.Find("TowerBase").GetComponent<PlayMultySound>().abilitato = false;
            PlayerPrefs.SetInt("Audio", 1);
        }
    }
}
