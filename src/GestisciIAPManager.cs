/*
 * Connects each store button to a purchase call on the IAPManager singleton. It also hides the
 * remove-ads button once PlayerPrefs holds a nonzero Noads flag, checking the flag at Start and
 * again right after a no-ads purchase is started.
 */
using UnityEngine;
using Facebook.Unity;
using Stores;

public class GestisciIAPManager : MonoBehaviour
{
    public GameObject BottoneRemoveAds;
   
    // Use this for initialization
    void Start ()
    {

        ControllobottoneAds();
	}
	
	// Update is called once per frame
	void Update () {
	
        
	}

    // metodo per pagamento 1 euro
    public void PremiBottone1Euro()
    {
        IAPManager.Instance.Buy1Euro();
    }

    public void PremiBottoneMezzoEuro()
    {
        IAPManager.Instance.BuyMezzoEuro();
    }
    public void PremiBottone2Euro()
    {
        IAPManager.Instance.Buy2Euro();
    }
    public void PremiBottone5Euro()
    {
        IAPManager.Instance.Buy5Euro();
    }
    public void PremiBottone10Euro()
    {
        IAPManager.Instance.Buy10Euro();
    }
    public void PremiBottoneNoAds()
    {
       
        IAPManager.Instance.BuyNoAds();
        ControllobottoneAds();
    }

    /// <summary>
    /// A missing Noads key reads as 0, so the button stays visible until a nonzero value has been
    /// stored.
    /// </summary>
    private void ControllobottoneAds()
    {
        int NoAds = PlayerPrefs.GetInt("Noads");
        if(NoAds!=0)
        {
            BottoneRemoveAds.SetActive(false);
        }
    }
   
}
