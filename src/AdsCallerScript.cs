/*
 * Shows an interstitial ad whenever the object carrying this component is enabled, unless the
 * saved RemoveAds flag is set. The network order depends on CallTypeName, chosen in the inspector.
 * MainMenu, Selection and Pause try a preloaded AppLovin interstitial first; if none is ready they
 * request a preload and fall back to Unity Ads. GameEnd tries Unity Ads first. The static
 * firstTimeOnMainMenu flag is shared by every instance for the whole run. Every branch that
 * attempts an ad mutes the AudioListener, even when neither network had an ad ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsCallerScript : MonoBehaviour
{
    public enum CallType
    {
        MainMenu,
        Selection,
        Pause,
        GameEnd
    }
    public CallType CallTypeName;
    /// <summary>
    /// Static, so it keeps its value across scene loads and across new instances until the app
    /// restarts.
    /// </summary>
    static bool firstTimeOnMainMenu = true;

    void OnEnable()
	{
        // GetInt returns 0 for a missing key, so ads show until Data.RemoveAdsPurchased writes 1.
        if(PlayerPrefs.GetInt("RemoveAds") == 0)
		{
            switch (CallTypeName)
            {
                case CallType.MainMenu:
                    // The first main-menu enable of a run shows nothing and only clears the flag.
                    // For example, at launch there is no ad, but returning to the menu later shows
                    // one.
                    if (!firstTimeOnMainMenu)
                    {
                        if (AppLovin.HasPreloadedInterstitial())
                        {
                            AppLovin.ShowInterstitial();
                        }
                        else
                        {
                            // Requests an AppLovin preload so a later call can find one ready,
                            // while Unity Ads serves this call.
                            AppLovin.PreloadInterstitial();
                            if(Advertisement.IsReady())
                            {
                                Advertisement.Show();
                            }
                        }
                        // Volume stays at 0 until ApplovinAds receives a hidden or stopped event,
                        // which sets it back to 1.
                        AudioListener.volume = 0f;
                    }
                    else
                    {
                        firstTimeOnMainMenu = false;
                    }
                    break;
                case CallType.Selection:
                    if (AppLovin.HasPreloadedInterstitial())
                    {
                        AppLovin.ShowInterstitial();
                    }
                    else
                    {
                        AppLovin.PreloadInterstitial();
                        if (Advertisement.IsReady())
                        {
                            Advertisement.Show();
                        }
                    }
                    AudioListener.volume = 0f;
                    break;
                case CallType.Pause:
                    if (AppLovin.HasPreloadedInterstitial())
                    {
                        AppLovin.ShowInterstitial();
                    }
                    else
                    {
                        AppLovin.PreloadInterstitial();
                        if (Advertisement.IsReady())
                        {
                            Advertisement.Show();
                        }
                    }
                    AudioListener.volume = 0f;
                    break;
                case CallType.GameEnd:
                    // GameEnd reverses the order and tries Unity Ads first. If Unity Ads is not
                    // ready and no AppLovin interstitial is preloaded, this call only requests a
                    // preload and shows nothing.
                    if (Advertisement.IsReady())
                    {
                        Advertisement.Show();
                    }
                    else
                    {
                        if (AppLovin.HasPreloadedInterstitial())
                            AppLovin.ShowInterstitial();
                        else
                            AppLovin.PreloadInterstitial();
                    }
                    AudioListener.volume = 0f;
                    break;

            }
        }
    }



    // Update is called once per frame
    void Update()
    {
        
    }
}
