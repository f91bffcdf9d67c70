/*
 * Animates the level bar from the previous experience total to the current one. Once more than
 * 0.02 s have built up, each frame raises deltaExp by 0.5, and CalcolaLivello redraws the slider
 * and the level label. When the target is reached, the final total is drawn if it is positive, and
 * the component removes itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class GestisciExp : MonoBehaviour
{

    // Use this for initialization
    private float conta, expattuale, exprecedente, deltaExp;
    private float delta = 0.02f;

    void Start()
    {
        Inizializza();


    }

    // Update is called once per frame
    void Update()
    {
        AnimazioneMovimento();
    }

    public void Inizializza()
    {
        expattuale = PlayerPrefs.GetInt("Experience");
        exprecedente = PlayerPrefs.GetInt("ExperiencePrecedente");
        deltaExp = exprecedente;
    }

    void AnimazioneMovimento()
    {

        conta = conta + Time.deltaTime;

        if (conta > delta)
        {
            conta = 0f;

            if (deltaExp < expattuale)
            {
                deltaExp = deltaExp + 0.5f;
                CalcolaLivello(deltaExp);
            }
            else
            {
                if (expattuale > 0)
                {
                    CalcolaLivello(expattuale);
                }
                Destroy(this.gameObject.GetComponent<GestisciExp>());
            }

        }
    }

    /// <summary>
    /// Walks the total in 0.5 steps, where each level needs livello × 10 points. Example: a total
    /// of 15 reaches level 2 at 10, then gathers 5 more points, so the slider shows max 20 and
    /// value 4, and the label reads "Level  2".
    /// </summary>
    void CalcolaLivello(float numero)
    {
        float valore = 0, puntiexp = 0, livello = 1;

        do
        {

            valore = valore + 0.5f;
            puntiexp = puntiexp + 0.5f;

            float puntilivello = (livello) * 10;

            if (puntiexp >= puntilivello)
            {
                livello = livello + 1;
                puntiexp = 0;
            }

        }
        while (valore < numero);

        this.gameObject.GetComponentInChildren<Slider>().maxValue = livello * 10;
        this.gameObject.GetComponentInChildren<Slider>().value = puntiexp - 1;

        this.gameObject.GetComponent<Text>().text = "Level  " + livello.ToString();
    }




}
