/*
 * Runs the vehicle selection screen. showPopup spawns a preview of the saved vehicle and slides
 * the buttons and specification bars in, and InstantiateVehicle swaps the preview and highlight
 * when a vehicle is picked. CheckVehicleLocks shows either a price or a Next label, plus the four
 * specification bars. OnNext opens a purchase or not-enough-coins popup for a locked vehicle, or
 * moves on to level selection for an owned one. OnPurchase spends coins, unlocks the vehicle,
 * recounts owned vehicles and reports an achievement for the new count, with all of this state
 * kept in GameData.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerSelectionHandler : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points to the most recently awakened instance and lets code outside the
    /// class reach this screen without a reference.
    /// </summary>
    public static PlayerSelectionHandler mInstance;

    /// <summary>
    /// Index of the vehicle last passed to InstantiateVehicle; OnNext and OnPurchase act on this
    /// vehicle.
    /// </summary>
    public int currentPlayerIndex;
    public GameObject PlayerSelectionPopup;

    [Header("Tweens")]
    public GameObject mShowcaseVehicle;
    public GameObject Tween_SelectVehicle1Button;
    public GameObject Tween_SelectVehicle2Button;
    public GameObject Tween_SelectVehicle3Button;
    public GameObject Tween_SelectVehicle4Button;
    public GameObject Tween_SelectVehicle5Button;
    public GameObject Tween_SelectVehicle6Button;
    public GameObject Tween_NextButton;
    public GameObject TweenSpecification_Speed;
    public GameObject TweenSpecification_Grip;
    public GameObject TweenSpecification_Stability;
    public GameObject TweenSpecification_Tilt;

    [Header("Functionality")]
    public GameObject[] mVehicles;

    [Header("Functionality")]
    public GameObject[] mVehicleNames;
    /// <summary>
    /// Coin price per vehicle index. CheckVehicleLocks overwrites an owned vehicle's entry with 0,
    /// so its price reads 0 for the rest of this instance's life.
    /// </summary>
    public int[] mVehiclePrices;
    public GameObject[] mVehicleSpecificationValues;
    public GameObject[] mSelectVehicleButtons;
    public Texture mNormalButonTexture;
    public Texture mHighlightButtonTexture;
    public GameObject mInstantiatedVehicle;
    public GameObject mVehicleInstantiatePoint;
    public GameObject mVehicleLockedObj;
    public Text mNextText;
    public GameObject mNext_CoinLogo;
    public GameObject mPurchaseConfirmationPopup;
    public GameObject mNotEnoughCoinsPopup;

    /// <summary>
    /// Fill fractions from 0 to 1 for the four specification bars, indexed by vehicle. Each array
    /// has six entries, matching the 0 to 5 loop in VehiclesUnlocked, so a vehicle index must stay
    /// below six.
    /// </summary>
    public float[] Specification_SpeedValues = new float[] { 0.3f, 0.4f, 0.5f, 0.56f, 0.76f, 0.78f };
    public float[] Specification_GripValues = new float[] { 0.34f, 0.36f, 0.5f, 0.76f, 0.76f, 0.7f };
    public float[] Specification_StabilityValues = new float[] { 0.6f, 0.68f, 0.76f, 0.35f, 0.56f, 0.88f };
    public float[] Specification_TiltValues = new float[] { 0.35f, 0.56f, 0.87f, 0.6f, 0.65f, 0.9f };


    private void Awake()
    {
        mInstance = this;
    }

    /// <summary>
    /// InstantiateVehicle runs first, using GameData's current vehicle to rebuild the preview,
    /// highlight and lock state before the popup appears. VehiclesUnlocked runs last to refresh the
    /// owned count from the stored locks.
    /// </summary>
    public void showPopup()
    {
        mShowcaseVehicle.SetActive(false);
        
        InstantiateVehicle(GameData.GetCurrentVehicle());
        iTween.ScaleTo(PlayerSelectionPopup.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1f, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.easeInOutSine));
        

        // Buttons slide to their local origin one after another. Delays step by 0.2 seconds from
        // 0.1 to 1.1, each move lasts 0.2 seconds, and the Next button follows at 1.3. The bars
        // below reuse the 0.1 to 0.7 delays.
        iTween.MoveTo(Tween_SelectVehicle1Button.gameObject, iTween.Hash("position", new Vector3(0,0,0), "islocal", true, "delay", .1f, "easetype", iTween.EaseType.easeInOutElastic, "time", .2f));
        iTween.MoveTo(Tween_SelectVehicle2Button.gameObject, iTween.Hash("position", new Vector3(0, 0, 0), "islocal", true,"delay",.3f,"easetype", iTween.EaseType.easeInOutElastic, "time", .2f));
        iTween.MoveTo(Tween_SelectVehicle3Button.gameObject, iTween.Hash("position", new Vector3(0, 0, 0), "islocal", true, "delay", .5f, "easetype", iTween.EaseType.easeInOutElastic, "time", .2f));
        iTween.MoveTo(Tween_SelectVehicle4Button.gameObject, iTween.Hash("position", new Vector3(0,0, 0), "islocal", true, "delay", .7f, "easetype", iTween.EaseType.easeInOutElastic, "time", .2f));
        iTween.MoveTo(Tween_SelectVehicle5Button.gameObject, iTween.Hash("position", new Vector3(0,0,0), "islocal", true, "delay", .9f, "easetype", iTween.EaseType.easeInOutElastic, "time", .2f));
        iTween.MoveTo(Tween_SelectVehicle6Button.gameObject, iTween.Hash("position", new Vector3(0, 0, 0), "islocal", true, "delay", 1.1f, "easetype", iTween.EaseType.easeInOutElastic, "time", .2f));
        iTween.MoveTo(Tween_NextButton.gameObject, iTween.Hash("position", new Vector3(0f, 0, 0), "islocal", true, "delay", 1.3f, "easetype", iTween.EaseType.easeInOutSine, "time", .3f));

        iTween.MoveTo(TweenSpecification_Speed.gameObject, iTween.Hash("position", new Vector3(0,0, 0), "islocal", true, "delay", .1f, "easetype", iTween.EaseType.easeInOutElastic, "time", .2f));
        iTween.MoveTo(TweenSpecification_Grip.gameObject, iTween.Hash("position", new Vector3(0,0, 0), "islocal", true, "delay", .3f, "easetype", iTween.EaseType.easeInOutElastic, "time", .2f));
        iTween.MoveTo(TweenSpecification_Stability.gameObject, iTween.Hash("position", new Vector3(0, 0, 0), "islocal", true, "delay", .5f, "easetype", iTween.EaseType.easeInOutElastic, "time", .2f));
        iTween.MoveTo(TweenSpecification_Tilt.gameObject, iTween.Hash("position", new Vector3(0, 0, 0), "islocal", true, "delay", .7f, "easetype", iTween.EaseType.easeInOutElastic, "time", .2f));


        VehiclesUnlocked();
      
        
       
    }

    /// <summary>
    /// Undoes showPopup: it destroys the preview, scales the popup to 0 and sends each tweened
    /// element from the origin to a fixed local offset, with the same staggered delays.
    /// </summary>
    public void ClosePopup()
    {
        Destroy(mInstantiatedVehicle);
        iTween.ScaleTo(PlayerSelectionPopup.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.easeInOutSine));


        iTween.MoveTo(Tween_SelectVehicle1Button.gameObject, iTween.Hash("position", new Vector3(0, -434, 0), "islocal", true, "delay", .1f, "easetype", iTween.EaseType.easeInOutElastic, "time", .2f));
        iTween.MoveTo(Tween_SelectVehicle2Button.gameObject, iTween.Hash("position", new Vector3(0, -434, 0), "islocal", true, "delay", .3f, "easetype", iTween.EaseType.easeInOutElastic, "time", .2f));
        iTween.MoveTo(Tween_SelectVehicle3Button.gameObject, iTween.Hash("position", new Vector3(0, -434, 0), "islocal", true, "delay", .5f, "easetype", iTween.EaseType.easeInOutElastic, "time", .2f));
        iTween.MoveTo(Tween_SelectVehicle4Button.gameObject, iTween.Hash("position", new Vector3(0, -434, 0), "islocal", true, "delay", .7f, "easetype", iTween.EaseType.easeInOutElastic, "time", .2f));
        iTween.MoveTo(Tween_SelectVehicle5Button.gameObject, iTween.Hash("position", new Vector3(0, -434, 0), "islocal", true, "delay", .9f, "easetype", iTween.EaseType.easeInOutElastic, "time", .2f));
        iTween.MoveTo(Tween_SelectVehicle6Button.gameObject, iTween.Hash("position", new Vector3(0, -434, 0), "islocal", true, "delay", 1.1f, "easetype", iTween.EaseType.easeInOutElastic, "time", .2f));
        iTween.MoveTo(Tween_NextButton.gameObject, iTween.Hash("position", new Vector3(691.0f, 0, 0), "islocal", true, "delay", 1.3f, "easetype", iTween.EaseType.easeInOutSine, "time", .3f));


        iTween.MoveTo(TweenSpecification_Speed, iTween.Hash("position", new Vector3(-714, 0, 0), "islocal", true, "delay", .1f, "easetype", iTween.EaseType.easeInOutElastic, "time", .2f));
        iTween.MoveTo(TweenSpecification_Grip, iTween.Hash("position", new Vector3(-714, 0, 0), "islocal", true, "delay", .3f, "easetype", iTween.EaseType.easeInOutElastic, "time", .2f));
        iTween.MoveTo(TweenSpecification_Stability, iTween.Hash("position", new Vector3(-714, 0, 0), "islocal", true, "delay", .5f, "easetype", iTween.EaseType.easeInOutElastic, "time", .2f));
        iTween.MoveTo(TweenSpecification_Tilt.gameObject, iTween.Hash("position", new Vector3(-714f, 0, 0), "islocal", true, "delay", .7f, "easetype", iTween.EaseType.easeInOutElastic, "time", .2f));




    }

    /// <summary>
    /// mVehicleIndex must be a valid index into mVehicles, mSelectVehicleButtons, mVehicleNames,
    /// mVehiclePrices and the specification arrays. Every button is reset and every name hidden
    /// before the chosen one is highlighted, so one button and one name stand out.
    /// </summary>
    public void InstantiateVehicle(int mVehicleIndex)
    {

        currentPlayerIndex = mVehicleIndex;

        CheckVehicleLocks(mVehicleIndex);

        // The loop bound comes from mSelectVehicleButtons, so mVehicleNames needs at least as many
        // entries.
        for (int i = 0; i < mSelectVehicleButtons.Length; i++)
        {
            mSelectVehicleButtons[i].GetComponent<RawImage>().texture = mNormalButonTexture;
            mVehicleNames[i].SetActive(false);
        }
        mSelectVehicleButtons[mVehicleIndex].GetComponent<RawImage>().texture = mHighlightButtonTexture;
        mVehicleNames[mVehicleIndex].SetActive(true);

        // Keeps a single preview by removing the previous model before the new one is spawned.
        if (mInstantiatedVehicle != null)
        {
            Destroy(mInstantiatedVehicle);
        }
        // Saving the choice makes the next showPopup, which reads GameData.GetCurrentVehicle,
        // reopen on this vehicle.
        GameData.SetCurrentVehicle(mVehicleIndex);
        mInstantiatedVehicle = Instantiate(mVehicles[mVehicleIndex], mVehicleInstantiatePoint.transform.position, Quaternion.identity);
         // The spawn point's rotation replaces the identity used at Instantiate, and its local
         // scale replaces the prefab's, so the spawn point controls how the preview is posed.
         mInstantiatedVehicle.transform.rotation = mVehicleInstantiatePoint.transform.rotation;
         mInstantiatedVehicle.transform.localScale = mVehicleInstantiatePoint.transform.localScale;
    }

    /// <summary>
    /// A non-zero GetPlayerLock value means owned, the same test VehiclesUnlocked uses. For an
    /// owned vehicle, the locked overlay tweens to x −1244, the label reads Next and the coin logo
    /// hides. Otherwise the overlay returns to the origin, and the label shows the price (for
    /// example "500") with the coin logo.
    /// </summary>
    public void CheckVehicleLocks(int player)
    {
        if (GameData.GetPlayerLock(player) != 0)
        {
            iTween.MoveTo(mVehicleLockedObj.gameObject, iTween.Hash("position", new Vector3(-1244f, 0f, 0f), "islocal", true, "delay", .1f, "easetype", iTween.EaseType.easeInOutElastic, "time", .2f));
            mNextText.text = "Next";
            // After this, any later read of this entry returns 0. OnPurchase subtracts the price
            // before calling this method; in the other order it would charge 0.
            mVehiclePrices[player] = 0;
            mNext_CoinLogo.SetActive(false);
        }
        else
        {
            iTween.MoveTo(mVehicleLockedObj.gameObject, iTween.Hash("position", new Vector3(0f, 0f, 0f), "islocal", true, "delay", .1f, "easetype", iTween.EaseType.easeInOutElastic, "time", .2f));
            mNextText.text = "" + mVehiclePrices[player];
            mNext_CoinLogo.SetActive(true);
        }




        // Clears all four bars before FillSpecification sets them for the chosen vehicle.
        mVehicleSpecificationValues[0].GetComponent<Image>().fillAmount = 0f;
        mVehicleSpecificationValues[1].GetComponent<Image>().fillAmount = 0f;
        mVehicleSpecificationValues[2].GetComponent<Image>().fillAmount = 0f;
        mVehicleSpecificationValues[3].GetComponent<Image>().fillAmount = 0f;
        StartCoroutine(FillSpecification(player));
        
    }

    /// <summary>
    /// A coroutine that sets all four fills and ends on its first step, which Unity runs inside the
    /// StartCoroutine call. The bars therefore change in the same frame. Example: vehicle 2 gives
    /// speed 0.5, grip 0.5, stability 0.76 and tilt 0.87.
    /// </summary>
    IEnumerator FillSpecification(int thisplayerSpecification)
    {
        mVehicleSpecificationValues[0].GetComponent<Image>().fillAmount = (Specification_SpeedValues[thisplayerSpecification]);
        mVehicleSpecificationValues[1].GetComponent<Image>().fillAmount = (Specification_GripValues[thisplayerSpecification]);
        mVehicleSpecificationValues[2].GetComponent<Image>().fillAmount = (Specification_StabilityValues[thisplayerSpecification]);
        mVehicleSpecificationValues[3].GetComponent<Image>().fillAmount = (Specification_TiltValues[thisplayerSpecification]);
        yield break;
    }


    /// <summary>
    /// A lock value of 0 means not owned. If the price is at most GetTotalCoins, the purchase
    /// confirmation scales in; otherwise the not-enough-coins popup does. Example: a price of 300
    /// with 250 coins shows the not-enough-coins popup.
    /// </summary>
    public void OnNext()
    {
        if (GameData.GetPlayerLock(currentPlayerIndex) == 0)
        {
            if (mVehiclePrices[currentPlayerIndex] <= GameData.GetTotalCoins())
            {
                iTween.ScaleTo(mPurchaseConfirmationPopup.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1f, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.easeInOutSine));
            }
            else if (mVehiclePrices[currentPlayerIndex] > GameData.GetTotalCoins())
            {
                iTween.ScaleTo(mNotEnoughCoinsPopup.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1f, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.easeInOutSine));
            }
        }
        else
        {
            // ClosePopup runs first, so the preview model is destroyed before level selection
            // opens.
            ClosePopup();
            LevelSelectionHandler.mInstance.showPopup();
        }
        
    }

    /// <summary>
    /// Completes a purchase of currentPlayerIndex. The coin check lives in OnNext, which opens the
    /// confirmation only when the price is at most the coin total; OnPurchase does not repeat it.
    /// </summary>
    public void OnPurchase()
    {
        // Example: 800 coins and a price of 300 leave 500. This must come before
        // CheckVehicleLocks, which sets an owned vehicle's price to 0.
        GameData.SetTotalCoins(GameData.GetTotalCoins() - mVehiclePrices[currentPlayerIndex]);
        GameData.SetPlayerLock(currentPlayerIndex);
        // Refreshes the overlay, label and bars now that the lock is set. VehiclesUnlocked then
        // recounts, so the switch below sees the new total.
        CheckVehicleLocks(currentPlayerIndex);
        VehiclesUnlocked();
        


        // Owned counts from 2 to 6 each report one achievement at progress 100, and any other
        // count reports nothing. ReportProgress returns without reporting when not signed in.
        switch (GameData.GetOwnedVehicles())
        {
            case 2:
                GameCenterServicesManager.ReportProgress("1_handsdirty", 100);
                break;

            case 3:
                GameCenterServicesManager.ReportProgress("2_enthusiast", 100);
                break;

            case 4:
                GameCenterServicesManager.ReportProgress("3_wallbreaker", 100);
                break;

            case 5:
                GameCenterServicesManager.ReportProgress("4_themonster", 100);
                break;

            case 6:
                GameCenterServicesManager.ReportProgress("5_thecollector", 100);
                break;
        }
    }

    /// <summary>
    /// Counts lock values that are non-zero for indices 0 to 5 and stores the total in GameData,
    /// where StatsHandler reads it. Example: vehicles 0, 2 and 5 owned gives 3.
    /// </summary>
    public void VehiclesUnlocked()
    {
        int ownedVehicles = 0;
        for (int i = 0; i <= 5; i++)
        {
            if (GameData.GetPlayerLock(i) != 0 )
            {
                ownedVehicles++;
            }
        }

        GameData.SetOwnedVehicles(ownedVehicles);

    }


}
