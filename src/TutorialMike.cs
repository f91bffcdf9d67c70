/*
 * Runs an in-game tutorial whose step number is kept in the static StatoTutorial, which every
 * instance shares and Start loads from PlayerPrefs. While the game is not finished, Update passes
 * that step to SwitchaTutorial on every frame. At step 0 SwitchaTutorial spawns a TutorialMike
 * prefab next to the moving tile; at later steps it passes the step to the prefab's
 * GestisciMikeSpiega and turns it toward the camera. A saved nonzero step removes the component,
 * so the tutorial runs only while the stored value is 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialMike : MonoBehaviour {
    public static int StatoTutorial;
    public static int ConfermaStatoTutorial;
    private GameObject Gestiscigame;

	
        // Use this for initialization
	void Start () {
        // PlayerPrefs.GetInt returns 0 when the key has never been saved, so a fresh install
        // starts the tutorial at step 0.
        StatoTutorial = PlayerPrefs.GetInt("StatoTutorialMike");
        if (StatoTutorial != 0)
        {
            Destroy(GameObject.Find("GestisciGioco").GetComponent<TutorialMike>());
        }
	}
	
	// Update is called once per frame
	void Update ()

    {
        if (!GameObject.Find("GestisciGioco").GetComponent<GestisciGame>().GameFinish)
        {
            SwitchaTutorial(StatoTutorial);
        }
        
	}
	
    /// <summary>
    /// Toggles the tutorial. Saving 0 hides "Abilitato" and re-adds the component, whose Start
    /// reloads the state; saving 100 shows it, sets the state to 100 so the next press enables the
    /// tutorial again, and removes the component.
    /// </summary>
    public void switchaTastoTutorial()
    {
        
        if (StatoTutorial != 0)
        {
            PlayerPrefs.SetInt("StatoTutorialMike", 0);
            GameObject.Find("CanvasInformative/Canvas/Tutorial/Abilitato").GetComponent<CanvasGroup>().alpha = 0;

            if (!GameObject.Find("GestisciGioco").GetComponent<TutorialMike>())
            {
                GameObject.Find("GestisciGioco").AddComponent<TutorialMike>();
            }

        }
        else
        {
            GameObject.Find("CanvasInformative/Canvas/Tutorial/Abilitato").GetComponent<CanvasGroup>().alpha = 1;
            PlayerPrefs.SetInt("StatoTutorialMike", 100);
            StatoTutorial = 100;
            if (GameObject.Find("GestisciGioco").GetComponent<TutorialMike>())
            {
                Destroy(GameObject.Find("GestisciGioco").GetComponent<TutorialMike>());
            }

        }

    }
    
    public void SwitchaTutorial(int Stato)
    {

        switch (Stato)
        {
            case 0:
                GameObject RichiamoMattonella = GameObject.Find("MattonellaZ(Clone)");
                
                if (RichiamoMattonella != null) 
                {
                    // The tile counts as centred only while its z lies strictly between -0.2 and
                    // 0.2; for example, z = 0.1 spawns the guide and z = 0.3 does not.
                    if(RichiamoMattonella.transform.position.z > -0.2f)
                    {
                        // This branch runs every frame while the step stays 0, so the clone-name
                        // check stops a second guide from spawning on later frames.
                        if (RichiamoMattonella.transform.position.z < 0.2 && GameObject.Find("TutorialMike(Clone)") == null)
                        {
                            RichiamoMattonella.GetComponent<MuoviMattonella>().enabled = false;
                            GameObject prendipos = Resources.Load("TutorialMike") as GameObject;
                            // The position is written on the loaded prefab before Instantiate, so
                            // the clone appears at the tile's position.
                            prendipos.transform.position = RichiamoMattonella.transform.position;
                            GameObject ricopiamike = Instantiate(prendipos) as GameObject;
                            Vector3 pos = Camera.main.transform.position;
                            ricopiamike.transform.LookAt(pos);
                            // After LookAt, the local forward axis points at the camera, so this
                            // moves the guide 10 units toward it.
                            ricopiamike.transform.Translate(0, 0, 10, Space.Self);
                            ricopiamike.GetComponent<GestisciMikeSpiega>().StatoTutorial = 0;
                         
                        }
                    }
                }
                break;

            case 1:
                GameObject RichiamoMattonella1 = GameObject.Find("MattonellaZ(Clone)");
                GameObject RichiamoMattonella2 = GameObject.Find("MattonellaFermaZ(Clone)");
                // Step 1 acts only once both a moving tile and a stopped tile exist.
                if (RichiamoMattonella1 != null && RichiamoMattonella2!=null)
                {
                    
                     GameObject.Find("TutorialMike(Clone)").GetComponent<GestisciMikeSpiega>().StatoTutorial = 1;
                     Vector3 pos = Camera.main.transform.position;
                     GameObject.Find("TutorialMike(Clone)").transform.LookAt(pos);
                }

                break;
                
            case 2:
                // GameObject.Find returns null when no clone exists, so steps 2 and 3 depend on
                // the guide spawned at step 0 still being in the scene.
                GameObject.Find("TutorialMike(Clone)").GetComponent<GestisciMikeSpiega>().StatoTutorial = 2;
                Vector3 pos2 = Camera.main.transform.position;
                GameObject.Find("TutorialMike(Clone)").transform.LookAt(pos2);
                break;

                case 3:
                GameObject.Find("TutorialMike(Clone)").GetComponent<GestisciMikeSpiega>().StatoTutorial = 3;
                Vector3 pos3 = Camera.main.transform.position;
                GameObject.Find("TutorialMike(Clone)").transform.LookAt(pos3);
                break;
        }
    }
}
