/*
 * Keeps its Button disabled until Unity Ads is initialized and the placement is ready, checking
 * again every frame, and shows that placement on click without handling the result.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

[RequireComponent (typeof (Button))]
public class UnityAdsButton : MonoBehaviour {
    [SerializeField]
    string placementId;

    Button _button;

    void Start ()
    {
        // This overrides any value set in the inspector.
        placementId = "video";
        _button = GetComponent<Button> ();

        if (_button) {
            _button.interactable = false;
            _button.onClick.AddListener (ShowAd);
        }
    }

    // Update is called once per frame
    void Update ()
    {
        if (_button == null)
            return;
        _button.interactable = Advertisement.isInitialized && Advertisement.IsReady (placementId);
    }
    public void ShowAd()
    {
        Advertisement.Show(placementId);
    }
}
