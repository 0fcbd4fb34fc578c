/*
 * Shows one tip from mTips in TipText when the object starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipsHandler : MonoBehaviour {
    public Text TipText;

    public string[] mTips = new string[] { "Unlock highest rank vehicles for better handling", "Learn to slow down while climbing/taking curves", "Make small jumps to balance your vehicle", "Unlock every trophy/achievement in the game", "Keep an eye on obstacles to change course accordingly", "Check daily rewards for bigger prizes" };
    /// <summary>
    /// Starts at -1 so the first UpdateTip advances to index 0; past the last tip the index wraps
    /// back to 0.
    /// </summary>
    private int mCurrentTip = -1;

    // Use this for initialization
    void Start ()
    {
        UpdateTip();
    }

    void UpdateTip()
    { 
        mCurrentTip++;
        if(mCurrentTip >= mTips.Length)
        {
            mCurrentTip = 0;
        }


        TipText.text = mTips[mCurrentTip];
    }
}
