using UnityEngine;


public class GestisciCredits : MonoBehaviour
{

    // Use this for initialization

    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Spawns the credits canvas from a Resources prefab each time this is called.
    /// </summary>
    public void ShowCredits()
    {
       
        GameObject bg = Resources.Load<GameObject>("CanvasCredits");
        GameObject folder = Instantiate(bg);

    }

    /// <summary>
    /// Removes the object this component sits on.
    /// </summary>
    public void DestroyThis()
    {
        Destroy(this.gameObject);
    }
}
