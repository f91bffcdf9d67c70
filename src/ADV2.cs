using UnityEngine;

/// <summary>
/// Component with empty lifecycle methods; attaching it adds no behaviour.
/// </summary>
public class ADV2 : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
