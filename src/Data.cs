/*
 * Keeps the coin balance and purchase flags in PlayerPrefs and dispatches the reward after a
 * rewarded ad. A caller sets the static watchVideoAds before showing an ad. RewardedAdWatched,
 * reached from ShowAds.HandleShowResult and from ApplovinAds' event handler, applies the matching
 * reward and resets the selector to 0. All logic is static; the instance only persists across
 * scenes.
 */
using UnityEngine;

public class Data : MonoBehaviour
{
    public static int twoTime;
    public static int threeTime;
    public static int watchVideoAds = 0;
    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    public static void CoinsAddition(int coins)
    {
        // The parameter is reused as the new total. For example, a stored 250 plus 100 saves and
        // logs 350.
        coins = PlayerPrefs.GetInt("TotalCoin") + coins;
        PlayerPrefs.SetInt("TotalCoin", coins);
        Debug.Log(coins + " Coins Added");
    }
    public static void UnlockAllPurchased()
    {
        // Unlocking everything also sets RemoveAds, which stops the interstitials in
        // AdsCallerScript.
        RemoveAdsPurchased();
        Debug.Log("Unlock All Purchased");
        PlayerPrefs.SetInt("UnlockAllGamePurchased", 1);
    }

    public static void RemoveAdsPurchased()
    {
        PlayerPrefs.SetInt("RemoveAds", 1);
        // Only this method flushes PlayerPrefs explicitly.
        PlayerPrefs.Save();
        Debug.Log("Remove Ads Purchased");
    }

    public static void RewardedAdWatched()
    {
        Debug.Log("Reward Received");
        
        // A value of 0 or any unlisted value reaches default and grants nothing, so a rewarded ad
        // watched without setting the selector gives no reward.
        switch (watchVideoAds)
        {
                

            case 1:
                int dailyCoins = PlayerPrefs.GetInt("TotalCoin") + 100;
                PlayerPrefs.SetInt("TotalCoin", dailyCoins);
                watchVideoAds = 0;
                break;

            case 2:
                // Cases 2 to 4 count ads toward a bundle. Here the 15th ad grants 1000 coins and
                // resets the counter, while ads 1 to 14 only store the count. Cases 3 and 4 work
                // the same way, granting 3000 coins at 25 and 4500 coins at 40.
                int count = PlayerPrefs.GetInt("1000CoinsAds") + 1;
                PlayerPrefs.SetInt("1000CoinsAds", count);
                if (count == 15)
                {
                    print("1000Coins");
                    PlayerPrefs.SetInt("1000CoinsAds", 0);
                    int newCoins = PlayerPrefs.GetInt("TotalCoin") + 1000;
                    PlayerPrefs.SetInt("TotalCoin", newCoins);
                }
                watchVideoAds = 0;
                break;

            case 3:
                int count3 = PlayerPrefs.GetInt("3000CoinsAds") + 1;
                PlayerPrefs.SetInt("3000CoinsAds", count3);
                if (count3 == 25)
                {
                    print("3000CoinsAds");
                    PlayerPrefs.SetInt("3000CoinsAds", 0);
                    int newCoins = PlayerPrefs.GetInt("TotalCoin") + 3000;
                    PlayerPrefs.SetInt("TotalCoin", newCoins);
                }
                watchVideoAds = 0;
                break;

            case 4:
                int count45 = PlayerPrefs.GetInt("4500CoinsAds") + 1;
                PlayerPrefs.SetInt("4500CoinsAds", count45);
                if (count45 == 40)
                {
                    print("4500CoinsAds");
                    PlayerPrefs.SetInt("4500CoinsAds", 0);
                    int newCoins = PlayerPrefs.GetInt("TotalCoin") + 4500;
                    PlayerPrefs.SetInt("TotalCoin", newCoins);
                }
                watchVideoAds = 0;
                break;
            case 5:

                int count6 = PlayerPrefs.GetInt("UnLockGameAll") + 1;
                PlayerPrefs.SetInt("UnLockGameAll", count6);
                // This counter is never reset, so the unlock fires only on exactly the 100th ad.
                if (count6 == 100)
                {
                    print("UnLockGameAll");
                    UnlockAllPurchased();
                }
                watchVideoAds = 0;
                break;
            case 6:
                // Advances the level through the GamePlayHandler found in the current scene.
                FindObjectOfType<GamePlayHandler>().GetComponent<GamePlayHandler>().NextLevel();
                watchVideoAds = 0;
                break;
            default:
                break;
        }

    }
}
