/*
 * Drives Mike's tutorial dialog by writing the text for the current StatoTutorial into a child
 * Text every frame. The text is Italian when the system language is Italian and English otherwise.
 * Taps go to CliccaSovraTap. At steps 0 to 2 it acts on the game through GestisciGame and
 * GestisciPowerUp and advances the static TutorialMike.StatoTutorial, not this component's field.
 * From step 3 to 7 it advances this component's own StatoTutorial. At step 7 the dialog object is
 * destroyed, TutorialMike on GestisciGioco is disabled and StatoTutorialMike is stored as 100.
 */
using UnityEngine;
using System.Collections;

public class GestisciMikeSpiega : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by every instance; once the step-2 bonus has been given it stays
    /// true, and nothing in this class sets it back to false.
    /// </summary>
    public  static bool BloccaBonus=false;
    /// <summary>
    /// Holds the SystemLanguage enum name, e.g. "Italian"; any other name falls to the English
    /// branch.
    /// </summary>
    private string lingua;
    /// <summary>
    /// Dialog step read every frame; taps in this class only increment it from step 3 to 7, and a
    /// value outside 0 to 7 leaves the text unchanged.
    /// </summary>
    public int StatoTutorial;
    void Start()
    {
        lingua = Application.systemLanguage.ToString();
    }
    void Update()
    {
        // The text is rewritten every frame rather than on change, so a new step shows on the next
        // frame.
        RitornaDialogo();
    }

    private void RitornaDialogo()
    {

        switch (lingua)
        {
            case "Italian":
                switch (StatoTutorial)
                {
                    case 0:
                        this.gameObject.GetComponentInChildren<UnityEngine.UI.Text>().text = "Ciao, Io sono Mike!\nOra ti spieghero come giocare.\nClicca lo schermo quando ti sembra che il blocco sia allineato al cubo.\n Per ora fermo il cubo per rendere la cosa semplice.\nClicca per continuare";
                        break;
                    case 1:
                        this.gameObject.GetComponentInChildren<UnityEngine.UI.Text>().text = "Piazzane 3 perfettamente per ottenere un power up! (ingrandire gli ultimi blocchi di tutte le direzioni)\n Ora ne piazzerò io altre 2 per per farti capire.\nClicca per continuare";
                        break;
                    case 2:
                        this.gameObject.GetComponentInChildren<UnityEngine.UI.Text>().text = "Come puoi vedere, l'ultimo blocco è più grande, questo succede per tutte le pile, ora prova la mistery spin per un bonus, offro io!\nClicca per continuare";
                        break;
                    case 3:
                        this.gameObject.GetComponentInChildren<UnityEngine.UI.Text>().text = "Che fortuna! questo bonus fa ingrandire di 4 unita un singolo blocco!\nCi sono un sacco di bonus! Provali tutti e metti alla prova la tua fortuna! \nClicca per continuare";
                        // Moves TutorialMike past step 3, once, so it stops setting this dialog
                        // back to 3 and the taps below can advance it.
                        TutorialMike.StatoTutorial = 4;
                        break;
                    case 4:
                        this.gameObject.GetComponentInChildren<UnityEngine.UI.Text>().text = "Se non piazzerai perfettamente il cubo sulla pila, si accorcerà e passerai alla pila successiva\n Ci sono 3 pile, altezza, larghezza e profondità.\nClicca per continuare";
                          break;
                    case 5:
                        this.gameObject.GetComponentInChildren<UnityEngine.UI.Text>().text = "Il punteggio è la pila più alta, la partità finisce quando clicchi e il blocco è interamente fuori da una pila\n Clicca per continuare";                        
                            break;
                    case 6:
                        this.gameObject.GetComponentInChildren<UnityEngine.UI.Text>().text = "Puoi abilitare nuovamente il tutorial dal menu opzioni in qualsiasi momento\n Clicca Per cominciare a giocare, quanto in alto riuscirai ad arrivare?";
                        break;
                    case 7:
                        // Destroy takes effect at the end of the frame, so the two lines after it
                        // still run in this pass.
                        Destroy(gameObject);
                        GameObject.Find("GestisciGioco").GetComponent<TutorialMike>().enabled = false;
                        PlayerPrefs.SetInt("StatoTutorialMike", 100);
                        break;
                }
                break;

            default:
                switch (StatoTutorial)
                {
                    case 0:
                        this.gameObject.GetComponentInChildren<UnityEngine.UI.Text>().text = "Hello, I am Mike!\nNow i explain you how to play\nTap the screen when the blocs is perfectly on the cube.\n Now i stop the time to make it simple\nTap to continue";
                        break;
                    case 1:
                        this.gameObject.GetComponentInChildren<UnityEngine.UI.Text>().text = "Place 3 perfectly to gain a power up! (enlarge all last stack)\n Now i place 2 for you\nTap to continue";
                        break;
                    case 2:
                        this.gameObject.GetComponentInChildren<UnityEngine.UI.Text>().text = "How you can see the last blocs is bigger, this happens for all the stacks, now try the mystery spin to get a bonus! i pay for you!!\nTap to continue";
                        break;
                    case 3:
                        this.gameObject.GetComponentInChildren<UnityEngine.UI.Text>().text = "You are luck! this bonus enlarge the last blocs of 4 unit!!\nThere are a lot of bonus! try all bonus and test your luck!\nTap to continue";
                        // Moves TutorialMike past step 3, once, so it stops setting this dialog
                        // back to 3 and the taps below can advance it.
                        TutorialMike.StatoTutorial = 4;
                        break;
                    case 4:
                        this.gameObject.GetComponentInChildren<UnityEngine.UI.Text>().text = "If you don't place the blocs perfectly the game pass to next stack\nThere are 3 stack: height, depth and width\nTap to continue";
                        break;
                    case 5:
                        this.gameObject.GetComponentInChildren<UnityEngine.UI.Text>().text = "The highest stack is your score, the game ends when you tap and the blocs is completely out the stack\nTap to continue";
                        break;
                    case 6:
                        this.gameObject.GetComponentInChildren<UnityEngine.UI.Text>().text = "You can enable the tutorial again in menu option at eny time\nTap to start game, how high can you arrive?";
                        break;
                    case 7:
                        Destroy(gameObject);
                        GameObject.Find("GestisciGioco").GetComponent<TutorialMike>().enabled = false;
                        PlayerPrefs.SetInt("StatoTutorialMike", 100);
                        break;
                }
                break;
        }

    }
    /// <summary>
    /// Step 0 action: places one cube automatically and moves the static TutorialMike step forward,
    /// leaving this component's field as it is.
    /// </summary>
    public void ConfermaPrimoClick()
    {
        GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().AutoPiazzaCubo();
        TutorialMike.StatoTutorial++;
    }
    /// <summary>
    /// Step 1 action: waits a frame, places a cube, waits 0.1 s, places a second one, and only then
    /// advances TutorialMike's step, so both placements the dialog announces happen before the step
    /// changes.
    /// </summary>
    IEnumerator SecondoClick() 
    {
        yield return new WaitForSeconds(0);
        GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().AutoPiazzaCubo();
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().AutoPiazzaCubo();
        TutorialMike.StatoTutorial++;
    }
    /// <summary>
    /// Step 2 action: marks the power-up as being in tutorial mode and grants 10 crystals before
    /// calling Entrato, so both are in place when Entrato runs.
    /// </summary>
    public void TerzoClick()
    {
        GameObject.Find("PowerUp").GetComponent<GestisciPowerUp>().tutorial = true;
        GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().AggiungiCristal(10);
        GameObject.Find("PowerUp").GetComponent<GestisciPowerUp>().Entrato();
    }
    /// <summary>
    /// Routes a tap by the current step: steps 0 to 2 call the game actions above, and steps 3 to 7
    /// only increment this field so the next frame shows the following dialog.
    /// </summary>
    public void CliccaSovraTap()
    {
        switch (StatoTutorial)
        {
            case 0:
                ConfermaPrimoClick();
                break;
            case 1:
                StartCoroutine(SecondoClick());
                break;
            case 2:
                // Guarded so repeated taps at step 2 do not grant the 10 crystals again.
                if(BloccaBonus==false)
                {
                    TerzoClick();
                    BloccaBonus = true;
                }
                break;
            case 3:
                StatoTutorial++;
                break;
            case 4:
                StatoTutorial++;
                break;
            case 5:
                StatoTutorial++;
                break;
            case 6:
                StatoTutorial++;
                break;
            case 7:
                StatoTutorial++;
                break;
        }
    }
   

}
