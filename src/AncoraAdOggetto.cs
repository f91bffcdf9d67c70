using UnityEngine;

/// <summary>
/// Keeps this object at the position of the PowerUp child of the main camera.
/// </summary>
public class AncoraAdOggetto : MonoBehaviour {

	GameObject Ancora;

	// Use this for initialization
	void Start () {
		Ancora = GameObject.Find ("Main Camera/PowerUp");
	}
	
	// Update is called once per frame
	void Update () {
		// Copied every frame, so the object follows the anchor without being parented to it.
		transform.position=Ancora.transform.position;
	}
}
