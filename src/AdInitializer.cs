/*
 * Reads ad and app identifiers from MASHSettings once per run, and keeps them in fields and
 * statics that the static helpers use to open the store, developer and social pages. Start does
 * this work only on the first instance that succeeds. Every instance still takes over the static
 * intance reference. Game-event methods pass on to the ad calls. The NonStatic wrappers expose the
 * same static calls as instance methods, which UI event bindings need.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AdInitializer : MonoBehaviour
{
    /// <summary>
    /// Set by InitializeIds; MoreAppsButtonPress compares it to choose which developer page to
    /// open.
    /// </summary>
    public static Brand ApplicationUploadBrand;
    // Initializing APIs
    private string FLURRY_API_ANDROID = "YOUR_FLURRY_API_KEY_ANDROID";
    private string FLURRY_API_IOS = "YOUR_FLURRY_API_KEY_IOS";
    /// <summary>
    /// Static so RateUsButtonPress can build the store link; InitializeIds replaces this default
    /// with the value from settings.
    /// </summary>
    public static string ANDROID_PACKAGE = "com.example.policestaffduty.bus";
    public static string MORE_APPS_URL_MASH  = "https://play.google.com/store/apps/developer?id=Example+Studio";
    public static string MORE_APPS_URL_BIGO = "https://play.google.com/store/apps/developer?id=Sample+Games+Studio";
    private string UNITY_ADS = "YOUR_UNITY_ADS_GAME_ID";
    private string adUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
    private string adUnitIdIntestetial = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
    
    
    public void CreateAndLoadInterstitial()
    {
    }

    /// <summary>
    /// Ad identifiers and the brand are read through the Android getters only, whatever platform is
    /// running.
    /// </summary>
    void InitializeIds()
    {
        FLURRY_API_ANDROID = MASHSettings.getFLURRY_API_ANDROID();
        FLURRY_API_IOS = MASHSettings.getFLURRY_API_IOS();
        ANDROID_PACKAGE  = MASHSettings.getANDROID_PACKAGE();
        UNITY_ADS = MASHSettings.getUNITY_ADS_ANDROID();
        
        adUnitId = MASHSettings.getAD_UNIT_ID_ANDROID();
        adUnitIdIntestetial = MASHSettings.getAD_UNIT_ID_INTERSTETIAL_ANDROID();
        ApplicationUploadBrand = MASHSettings.getAPPLICATION_UPLOAD_BRAND_ANDROID();
    }

    /// <summary>
    /// Static, so the guard holds across instances and scene loads for the whole run.
    /// </summary>
    private static bool initialized = false;

    public static AdInitializer intance;

    void Start()
    {
        // Assigned even when initialization is skipped, so intance always refers to the most
        // recently started instance.
        intance = this;
        if (!initialized)
        {
            try
            {
                InitializeIds();

                // Set only after InitializeIds returns without throwing; if a settings read fails,
                // the flag stays false and the next Start tries again.
                initialized = true;

                 // Inside the try block, so the screen is kept awake only after a successful
                 // initialization.
                 Screen.sleepTimeout = SleepTimeout.NeverSleep;
                Debug.Log("Initializing Ads");
            }
            catch (Exception e)
            {
                // The exception is swallowed and only a generic message is logged.
                Debug.Log("Error Initializing Ads");
            }
        }


    }

    public static void ShowChartboost()
    {
       
    }

    public static void ShowBannerView()
    {
    }

    public static void HideBannerView()
    {
    }

    public void LogFlurryEvent(string e) {
    }

    public static void ShowUnityAds()
    {
    }

    public void HideBannerViewNonStatic()
    {
        HideBannerView();
    }

    public void ShowBannerViewNonStatic()
    {
        ShowBannerView();
    }

    public static void ShowAdmobIntestetial()
    {
    }

    public static void ShowGamePlayStartAdd()
    {
    }

    public static void ShowGamePausedAdd()
    {
    }

    /// <summary>
    /// The complete and fail screens both show an interstitial through AdMediator.
    /// </summary>
    public static void ShowGameCompleteScreenAdd()
    {
       AdMediator.showInterstitial();
    }

    public static void ShowGameFaillScreenAdd()
    {
       AdMediator.showInterstitial();
    }

    public static void ShowBackToMainMenuScreenAdd()
    {
        ShowUnityAds();
    }

    public void ShowGamePlayStartAddNonStatic()
    {
        ShowGamePlayStartAdd();
    }

    public void ShowGamePausedAddNonStatic()
    {
        ShowGamePausedAdd();
    }

    public void ShowGameCompleteScreenAddNonStatic()
    {
        ShowGameCompleteScreenAdd();
    }

    public void ShowGameFaillScreenAddNonStatic()
    {
        ShowGameFaillScreenAdd();
    }
    public void ShowBackToMainMenuScreenAddNonStatic()
    {
        ShowBackToMainMenuScreenAdd();
    }

    public static void StartGamePlay() {
        // Hides the banner when gameplay begins.
        HideBannerView();
    }

    public static void ShowRandomIntertetial() {
    }

    public static void MoreAppsButtonPress()
    {
        // These are two separate checks, so a brand matching neither value opens no page.
        if ( ApplicationUploadBrand == Brand.SolviTia)
        {
            Application.OpenURL(MORE_APPS_URL_BIGO);
        }
        if ( ApplicationUploadBrand == Brand.RALSAREL)
        {
            Application.OpenURL(MORE_APPS_URL_MASH);
        }
    }

    public static void FBButtonClick()
    {
        Application.OpenURL("https://www.facebook.com/ExampleStudioNews?fref=ts");
    }

    public static void TwitterButtonClick()
    {
        Application.OpenURL("https://twitter.com/examplestudio");
    }

    public static void GPlusButtonClick()
    {
        Application.OpenURL("https://plus.google.com/u/0/000000000000000000000/posts");
    }

    public static void RateUsButtonPress()
    {
        // The package name is appended to the store details link; after initialization it comes
        // from settings.
        Application.OpenURL("https://play.google.com/store/apps/details?id="+ANDROID_PACKAGE);
    }

    void Update() {
    }
}
