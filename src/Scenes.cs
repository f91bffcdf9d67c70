/*
 * Restarts play by loading the Gioco scene, as the game-over Riprova button does.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene changes.
/// </summary>
public class Scenes : MonoBehaviour {

	void Start () {

	}

	void Update () {

	}

	public void RichiamaGioco()
	{
		SceneManager.LoadScene("Gioco");
	}
}
