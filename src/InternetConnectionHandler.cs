/*
 * Shows a no-connection popup when the device reports no network. The check runs on enable unless
 * the index menu is showing, and retrying reloads the current scene so the check runs again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InternetConnectionHandler : MonoBehaviour
{
    public static InternetConnectionHandler mInstance;
    public GameObject noInterNetPopUp, mIndexMenu;
    private void Awake()
    {
        mInstance = this;
    }
    private void OnEnable()
    {
        if (!mIndexMenu.activeSelf)
        {
            CheckInternetConnection();
        }
    }
    public bool CheckInternetConnection()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            iTween.ScaleTo(noInterNetPopUp.gameObject, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", .01f, "delay", 0f));
            // The result is inverted: true means offline and the popup was shown, false means some
            // network is reachable.
            return true; // No Internet
        }

        return false;
    }
    public void RetryInternetConnection()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
