using UnityEngine;

/// <summary>
/// Logs the current time scale while the A key is held.
/// </summary>
public class DisplayTimecale : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKey (KeyCode.A)) {
						Debug.Log (Time.timeScale);	
				}
	}
}
