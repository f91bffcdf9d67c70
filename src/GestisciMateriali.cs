/*
 * Picks one of five assigned materials from the stored MaterialInUse value at Start and hands it
 * out through MaterialeAttuale.
 */
using UnityEngine;

public class GestisciMateriali : MonoBehaviour {

    public Material Base;
    public Material Plus1;
    public Material Plus2;
    public Material Plus3;
    public Material Plus4;
    private int MaterialInUse;
    private Material Materiale;
    void Start () {

        MaterialInUse = PlayerPrefs.GetInt("MaterialInUse");
        // A missing key reads as 0, so the default choice is 1, the Base material.
        if(MaterialInUse==0)
        {
            MaterialInUse=1;
        }
        
            ScegliMateriale();
        
    }
	
	
	void Update () {
	
	}

    private void ScegliMateriale()
    {
        // Values 1 to 5 map to Base and Plus1 to Plus4, e.g. a stored 3 gives Plus2; any other
        // value leaves Materiale null.
        switch (MaterialInUse)
        {
            case 1: //BASE
                Materiale = Base;
                break;
            case 2:
                Materiale = Plus1;
                break;
            case 3:
                Materiale = Plus2;
                break;
            case 4:
                Materiale = Plus3;
                break;
            case 5:
                Materiale = Plus4;
                break;
        }

    }

    public Material MaterialeAttuale()
    {
        return Materiale;
    }
}
