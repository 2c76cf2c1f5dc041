/*
 * Plays the "rewardedVideo" placement only when the ad service reports it ready. On a finished
 * result it calls AdCompleted on each of the four scene references that is assigned. Skipped and
 * failed results are only logged.
 */
using UnityEngine;
using UnityEngine.Advertisements;
/// <summary>
/// Shows the rewarded video and grants the bonus through the game the scene assigned, which must be
/// assigned before an ad finishes.
/// </summary>
public class AdManager : MonoBehaviour
{
    public YouOnCycle youOnCycle;
    public YouOnScooter youOnScooter;
    public YouOnStandingVehicle2 youOnStandingVehicle2;
    public ScooterScene2 scooterScene2;
    public void ShowRewardedAd()
    {
        // When the placement is not ready the call does nothing, so no callback arrives and no
        // reward is granted.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                if (youOnCycle != null) youOnCycle.AdCompleted();
                if (youOnScooter != null) youOnScooter.AdCompleted();
                if (youOnStandingVehicle2 != null) youOnStandingVehicle2.AdCompleted();
                if (scooterScene2 != null) scooterScene2.AdCompleted();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
