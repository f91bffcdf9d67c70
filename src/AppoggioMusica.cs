using UnityEngine;

/// <summary>
/// Holds an array of audio clips assigned in the inspector.
/// </summary>
public class AppoggioMusica : MonoBehaviour {

	public AudioClip[] RumoriSbagliato;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
