using UnityEngine;
using AdNetwork;

/// <summary>
/// The store's rewarded ad: one watched to the end gives 200 coins and starts Ad_Start's cooldown.
/// </summary>
public class ADMOB : MonoBehaviour {

    RewardedAd rewardedAd;

    void Start()
    {
        rewardedAd = new RewardedAd();
        rewardedAd.OnUserEarnedReward += HandleReward;
        rewardedAd.Load();
    }

    public void OnBtnViewAdClicked()
    {
        if (rewardedAd.IsLoaded())
        {
            rewardedAd.Show();
        }
        else
        {
            rewardedAd.Load();
        }
    }

    void HandleReward()
    {
        System.DateTime now = System.DateTime.Now;
        PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") + 200);
        // Ad_Start shows the cooldown while "AD" is 1 and ends it when the clock moves on.
        PlayerPrefs.SetInt("AD", 1);
        PlayerPrefs.SetFloat("old_day", now.Day);
        PlayerPrefs.SetFloat("old_hour", now.Hour);
        PlayerPrefs.SetFloat("old_minute", now.Minute);
        PlayerPrefs.Save();
        // The next ad is asked for now, so it is ready when the offer comes back.
        rewardedAd.Load();
    }
}
