using UnityEngine;

/// <summary>
/// Plays a click through the AudioSource on this object.
/// </summary>
public class AudioCanvas : MonoBehaviour {

	public AudioClip Clic;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Resetting the clip each time lets the same source replay the click on every press.
	/// </summary>
	public void PlayAudioCanvas(){
		GetComponent<AudioSource> ().clip = Clic;
		GetComponent<AudioSource> ().Play ();
	}
}
