using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the scene's ads: the interstitial on load, pause, clear, fail and exit, and the rewarded
/// video that gives menu coins or a level's extra time.
/// </summary>
public class AdsCallerManager : MonoBehaviour
{
    public static AdsCallerManager Instance;
    public string gameId;
    public bool testMode = true;
    public string interstitialPlacement = "video", rewardedPlacement = "rewardedVideo";

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        Advertisement.Initialize(gameId, testMode);
    }

    public void LoadAdCall()
    {
        ShowInterstitial();
    }

    public void PauseAdCall()
    {
        ShowInterstitial();
    }

    public void LevelCompleteAdCall()
    {
        ShowInterstitial();
    }

    public void LevelFailedAdCall()
    {
        ShowInterstitial();
    }

    void ShowInterstitial()
    {
        if (Advertisement.IsReady(interstitialPlacement))
        {
            Advertisement.Show(interstitialPlacement);
        }
    }

    public void RewardedAdShowMultiple()
    {
        if (Advertisement.IsReady(rewardedPlacement))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            Advertisement.Show(rewardedPlacement, options);
        }
        else
        {
            HandleShowResult(ShowResult.Failed);
        }
    }

    // Menu.reward_add is true while the request comes from the menu.
    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            if (Menu.reward_add)
            {
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 500);
                PlayerPrefs.SetInt("Watch", PlayerPrefs.GetInt("Watch") + 1);
            }
            else if (FindObjectOfType<Gameplay>())
            {
                FindObjectOfType<Gameplay>().YesGetExtragiven();
            }
        }
        else if (Menu.reward_add)
        {
            Menu.RewardShow = true;
        }
    }
}
