/*
 * Cycles game speed through the inspector-set rates list and applies the chosen rate with
 * PlaySpeedChanger.Set. The index is kept in UserData and PlayerPrefEx, and how far the cycle
 * reaches depends on the player's buffs and items. The label and the 1x/2x images are derived from
 * the applied rate.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIEtcPlaySpeedChange : MonoBehaviour
{
    public List<float> rates;
    public Text textUi;
    public GameObject imgSpeed1x;
    public GameObject imgSpeed2x;

    private float currentRate;

    void Start()
    {
        currentRate = Time.timeScale;
    }

    void OnEnable()
    {
        // On enable, a saved index of 4 falls back to 1 when no x3 source remains: item speed is
        // below 3, the infinite flag is off and no x3 time is left.
        if (UserData._currentSpeedRateIdx == 4 && UserItemData._itemBaseData._itemGameSpeed < 3 && UserData._speedInfinite == 0 && UserData._speed3Cnt <= 0)
        {
            UserData._currentSpeedRateIdx = 1;
            PlayerPrefEx.setInt("_currentSpeedRateIdx", 1);
        }

        currentRate = rates[UserData._currentSpeedRateIdx];
        PlaySpeedChanger.Set(currentRate);
        RefreshText();
    }


    public void ChangeSpeedToNext()
    {
        // _endCnt caps the cycle, and each later check overrides the earlier ones. Example: with
        // _speed2Cnt above 0 and nothing else, the cap is 4, so from index 3 the increment gives
        // 4, which wraps to 0.
        int _endCnt = 2;

        if (UserData._FirstReturn > -1)
            _endCnt = 3;
        if (UserData._speed2Cnt > 0 || UserItemData._itemBaseData._itemGameSpeed == 2.5f)
            _endCnt = 4;
        if (UserData._speed3Cnt > 0 || UserItemData._itemBaseData._itemGameSpeed == 3)
            _endCnt = rates.Count;
        if (UserData._speedInfinite == 1)
            _endCnt = rates.Count; 
        
        UserData._currentSpeedRateIdx++;

        if (UserData._currentSpeedRateIdx < 0 || UserData._currentSpeedRateIdx >= _endCnt)
        {
            UserData._currentSpeedRateIdx = 0;
        }

        PlayerPrefEx.setInt("_currentSpeedRateIdx", UserData._currentSpeedRateIdx);

        currentRate = rates[UserData._currentSpeedRateIdx];
        PlaySpeedChanger.Set(currentRate);
        RefreshText();
    }

    void RefreshText()
    {
        // The labels are shifted against the rate: 1 shows X0.5, 1.5 shows X1, 2 shows X2 and 2.5
        // shows X3. These are exact float comparisons, and any other rate leaves the previous text
        // in place.
        if (currentRate == 1f)
        {
            textUi.text = "X0.5";
        }
        if (currentRate == 1.5f)
        {
            textUi.text = "X1";
        }
        if (currentRate == 2f)
        {
            textUi.text = "X2";
        }
        if (currentRate == 2.5f)
        {
            textUi.text = "X3";
        }

        if (currentRate <= 1f)
        {
            imgSpeed1x.SetActive(true);
            imgSpeed2x.SetActive(false);            
        }
        else
        {
            imgSpeed1x.SetActive(false);
            imgSpeed2x.SetActive(true);
        }
    }
}
