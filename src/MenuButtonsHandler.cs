/*
 * Keeps one menu button highlighted by clearing every flare and label, then lighting the chosen
 * index, with button 0 lit at start.
 */
using UnityEngine;
using UnityEngine.UI;
public class MenuButtonsHandler : MonoBehaviour
{
    public GameObject[] FlareObj;
    public Text[] mButtonText;
    public Color mNormalColor, mHighlightColor;
    void Start()
    {
        HighlightButton(0);
    }

    void ResetToNormal()
    {
        for (int i = 0; i < FlareObj.Length; i++)
        {
            FlareObj[i].SetActive(false);
            // mButtonText needs at least as many entries as FlareObj, because both arrays are read
            // with the same index i.
            mButtonText[i].color = mNormalColor;
        }
    }
    public void HighlightButton(int mTarget)
    {
        ResetToNormal();
        FlareObj[mTarget].SetActive(true);
        mButtonText[mTarget].color = mHighlightColor;
    }

}
