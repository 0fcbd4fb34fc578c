/*
 * Animates an options popup. showPopup scales it open and slides its four buttons to their local
 * origin in two staggered pairs, and ClosePopup collapses it and moves the buttons out in opposite
 * directions. OnPrivacyPolicy opens a fixed web page.
 */
using UnityEngine;

public class OptionsHandler : MonoBehaviour
{
    public static OptionsHandler mInstance;
    public GameObject mOptionsPopup, mResetButton, mPrivacyPolicyButton, mStatsButton, mCreditsButton;
    private void Awake()
    {
        mInstance = this;
    }
    public void showPopup()
    {
        // A 0.01 s scale appears instant, so the visible motion comes from the button slides that
        // follow.
        iTween.ScaleTo(mOptionsPopup.gameObject, iTween.Hash("x", 1.0f, "y", 1.0f, "z", 1.0f, "time", .01f, "delay", 0f));
        // Reset and stats start after 0.1 s, while privacy policy and credits start after 0.5 s.
        // Each slide lasts 0.2 s, so the first pair has landed before the second pair starts.
        iTween.MoveTo(mResetButton.gameObject, iTween.Hash("position", new Vector3(0, 0, 0), "islocal", true, "delay", .1f, "easetype", iTween.EaseType.easeInOutSine, "time", .2f));
        iTween.MoveTo(mPrivacyPolicyButton.gameObject, iTween.Hash("position", new Vector3(0, 0, 0), "islocal", true, "delay", .5f, "easetype", iTween.EaseType.easeInOutSine, "time", .2f));
        iTween.MoveTo(mStatsButton.gameObject, iTween.Hash("position", new Vector3(0, 0, 0), "islocal", true, "delay", .1f, "easetype", iTween.EaseType.easeInOutSine, "time", .2f));
        iTween.MoveTo(mCreditsButton.gameObject, iTween.Hash("position", new Vector3(0, 0, 0), "islocal", true, "delay", .5f, "easetype", iTween.EaseType.easeInOutSine, "time", .2f));
    }
    public void ClosePopup()
    {
        iTween.ScaleTo(mOptionsPopup.gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", .01f, "delay", 0));
        // Reset and privacy policy get +1024 and stats and credits get -1024. The pairs leave on
        // opposite sides at once, with easeInExpo speeding up toward the end.
        iTween.MoveTo(mResetButton.gameObject, iTween.Hash("X", 1024, "y", 0, "islocal", true, "time", .2, "delay", 0, "easetype", iTween.EaseType.easeInExpo));
        iTween.MoveTo(mPrivacyPolicyButton.gameObject, iTween.Hash("X", 1024, "y", 0, "islocal", true, "time", .2, "delay", 0, "easetype", iTween.EaseType.easeInExpo));
        iTween.MoveTo(mStatsButton.gameObject, iTween.Hash("X", -1024, "y", 0, "islocal", true, "time", .2, "delay", 0, "easetype", iTween.EaseType.easeInExpo));
        iTween.MoveTo(mCreditsButton.gameObject, iTween.Hash("X", -1024, "y", 0, "islocal", true, "time", .2, "delay", 0, "easetype", iTween.EaseType.easeInExpo));
    }

    public void OnPrivacyPolicy()
    {
        // Application.OpenURL passes the address to the platform, which usually opens it in the
        // default browser.
        Application.OpenURL("http://www.studio.example/privacypolicy.html");
    }
}
