using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Monetization;


/// <summary>
/// Attach this script to a Button GameObject to play a Unity Ad when the player clicks the button.
/// The button is enabled while an ad is ready; clicking it calls the ShowAd method to show a Unity Ad. 
/// The script demonstrates how to listen for callbacks and check how the view completed.
/// </summary>

[RequireComponent(typeof(Button))]
public class UnityAdsButton : MonoBehaviour
{
    Button adButton;

    // Placement ID for this Button
    public string placementId = "rewardedVideo";

    void Start()
    {
        // get the Button component
        adButton = GetComponent<Button>();

        if (adButton)
        {
            // register the callback
            adButton.onClick.AddListener(ShowAd);
        }
    }
    /// <summary>
    /// Polled every frame because readiness changes over time; the button stays disabled until the
    /// placement reports ready.
    /// </summary>
    private void Update()
    {
        if (adButton)
        {
            // enable the button when an ad is ready
            adButton.interactable = Monetization.IsReady(placementId);
        }
    }
    void ShowAd()
    {
        ShowAdCallbacks callbacks = new ShowAdCallbacks();
        // The outcome arrives later, when the ad closes, not from Show itself.
        callbacks.finishCallback = HandleShowResult;

        // The as cast gives null when the placement content is not a ShowAdPlacementContent.
        var ad = Monetization.GetPlacementContent(placementId) as ShowAdPlacementContent;
        ad.Show(callbacks);
    }

    /// <summary>
    /// Any other result is ignored.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            // Reward the user for watching the ad to completion.
        }
        else if (result == ShowResult.Skipped)
        {
            // Do not reward the user for skipping the ad.
            Debug.LogWarning("The player skipped the video - DO NOT REWARD!");
        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
        }
    }
}
