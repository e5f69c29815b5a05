/*
 * Keeps one ad controller alive across scene loads and drives a bottom banner and an interstitial
 * through the Google Mobile Ads API. Awake keeps a single static instance, Start loads the first
 * interstitial, and ShowInterstitial loads a new one after each showing. RequestBannerBot creates
 * the banner once, and HideBot and ShowBot toggle that same view.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdModController : MonoBehaviour
{

    public static AdModController instance;
    InterstitialAd interstitial;
    BannerView bannerViewBot;
    BannerView bannerViewMid;
    AdRequest request;

    string idBanner = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID";
    string idInterstitial = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID";
	// Use this for initialization

	void Awake () {
		// A second copy arriving with a new scene is destroyed, so instance keeps pointing at the
		// first one.
		if (instance) {
			DestroyImmediate(gameObject);
		}
		else{
			DontDestroyOnLoad(gameObject);
			instance = this;
		}
	}

    void Start()
    {
        RequestInterstitial();
    }

    /// <summary>
    /// An interstitial shows once, so ShowInterstitial requests the next one after showing it.
    /// </summary>
    private void RequestInterstitial()
    {
        interstitial = new InterstitialAd(idInterstitial);

        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    public void ShowInterstitial()
    {
        // Check the loaded status of an interstitial
        if (interstitial != null)
        {
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
                RequestInterstitial();
            }
            else
            {
                Debug.Log("Interstitial isn't Loaded !");
            }
        }
    }

    public void RequestBannerBot()
    {
        // The banner and its request are built once and kept in fields; later calls reload the
        // same view with the cached request.
        if (bannerViewBot == null){
            bannerViewBot = new BannerView(idBanner, AdSize.Banner, AdPosition.Bottom);
            request = new AdRequest.Builder().Build();
        }
            bannerViewBot.LoadAd(request);
    }

    public void HideBot()
    {
        if(bannerViewBot != null)
            bannerViewBot.Hide();
    }

    /// <summary>
    /// Uses bannerViewBot directly, so RequestBannerBot must have run first.
    /// </summary>
    public void ShowBot()
    {
        bannerViewBot.Show();
    }
}
