using UnityEngine;

/// <summary>
/// Destroys its own GameObject on request.
/// </summary>
public class DistruggiQuesto : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void RichiamaDistruggi(){
		Destroy (gameObject);
	}
}
