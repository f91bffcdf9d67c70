using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sends the player straight to the game once Saltami is nonzero: saved by an earlier skip, or set by
/// SaltaTutorial.
/// </summary>
public class GestisciTutorial : MonoBehaviour
{
    private int Saltami;
    private float conta;
    // Use this for initialization
    void Start()
    {
        conta = 0;
        Saltami = PlayerPrefs.GetInt("Saltami");

    }

    // Update is called once per frame
    void Update()
    {
        conta += Time.deltaTime;

        // After 0.3 s this check runs every frame, so RichiamaGioco is called repeatedly while
        // Saltami holds.
        if(conta > 0.3f)
        {
            ControllaSalta();
        }

    }

    void ControllaSalta()
    {
        if (Saltami != 0)
        {
            this.gameObject.GetComponent<Scenes>().RichiamaGioco();
        }
    }

    public void SaltaTutorial()
    {
        Saltami = 1;

        // The skip is saved only when the toggle is on. Otherwise it lasts for this session only.
        if (GameObject.Find("CanvasTutorial/Toggle").GetComponent<Toggle>().isOn)
        {
            PlayerPrefs.SetInt("Saltami", 1);
        }

        ControllaSalta();
    }
}
