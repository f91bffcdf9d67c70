using UnityEngine;

public class GiraOggetto : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // 100 degrees per second around the local Y axis, so one full turn takes 3.6 s at any
        // frame rate.
        this.gameObject.transform.Rotate(0,100 * Time.deltaTime, 0, Space.Self);
    }
}
