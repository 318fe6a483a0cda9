/*
 * Recharges two timed resources, stamina and keys, and shows their counts and countdowns. On
 * enable, Init credits the units earned while the timers were not being watched, then sets _update
 * so Update can tick each resource. When an end time passes, one unit is added and a new end time
 * is set. Reaching the maximum sets the end time to -1 and saves.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIStamina : MonoBehaviour
{
    public Text _txtCnt;
    public Text _txtTime;
    /// <summary>
    /// Stays false until Init has caught the counters up, so Update never ticks on stale times.
    /// </summary>
    public bool _update = false;
    void Awake()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (!_update)
            return;
        StaminaUpdate();
        KeyUpdate();
    }
    void StaminaUpdate()
    {
        SetStaminaText();
        // -1 means no recharge is running; the text above still shows MAX.
        if (UserStageData._staminaEndTime == -1)
            return;
        if (UserStageData._staminaMax <= UserStageData._staminaCnt)
        {
            UserStageData._staminaEndTime = -1;
            UserStageData.SaveData();
            return;
        }

        // Adds at most one unit per frame here; StaminaInit handles the catch-up for longer gaps.
        if(UserStageData._staminaEndTime <= Util.GetUnixTime())
        {
            UserStageData._staminaCnt++;
            UserStageData._staminaEndTime = Util.GetUnixTime() + UserStageData._staminaReloadTime;
            if (UserStageData._staminaMax <= UserStageData._staminaCnt)
                UserStageData._staminaEndTime = -1;
            UserStageData.SaveData();
        }
    }
    void StaminaInit()
    {
        if(UserStageData._staminaCnt >= UserStageData._staminaMax)
        {
            _update = true;
            return;
        }
        int Lcnt = 0;
        // Catch-up example: a reload time of 300 s and an end time 700 s in the past give 1 +
        // 700/300 = 3 units. The 100 s already spent toward the next unit set the new end time 200
        // s from now.
        if(UserStageData._staminaEndTime <= Util.GetUnixTime())
        {
            int Ltime = Util.GetUnixTime() - UserStageData._staminaEndTime;
            Lcnt = 1 + (Ltime / UserStageData._staminaReloadTime);
            Debug.LogWarning("cnt = " + Lcnt + " time = " + Ltime);
            UserStageData._staminaEndTime = Util.GetUnixTime() + UserStageData._staminaReloadTime - (Ltime % UserStageData._staminaReloadTime);
        }
        
        // The catch-up credit is capped, so the count never goes above the maximum.
        if (UserStageData._staminaCnt + Lcnt > UserStageData._staminaMax)
            UserStageData._staminaCnt = UserStageData._staminaMax;
        else
            UserStageData.AddStamina(Lcnt);
        UserStageData.SaveData();
        
        _update = true;
    }

    public void SetStaminaText()
    {
        if (UserStageData._staminaEndTime == -1)
            _txtTime.text = "MAX";
        else
            _txtTime.text = Util.GetReplaceTime3(UserStageData._staminaEndTime - Util.GetUnixTime());
        _txtCnt.text = string.Format("{0}/{1}", UserStageData._staminaCnt, UserStageData._staminaMax);
    }

    void KeyUpdate()
    {
        SetKeyText();
        if (UserItemData._keyEndTime == -1)
            return;
        if (UserItemData.GetKeyMaxCnt() <= UserItemData._keyCnt)
        {
            UserItemData._keyEndTime = -1;
            UserItemData.SaveData();
            return;
        }

        if (UserItemData._keyEndTime <= Util.GetUnixTime())
        {
            UserItemData._keyCnt++;
            UserItemData._keyEndTime = Util.GetUnixTime() + DBLoader.itemEtcDts[0].KeyCoolTime;
            if (UserItemData.GetKeyMaxCnt() <= UserItemData._keyCnt)
                UserItemData._keyEndTime = -1;
            UserItemData.SaveData();
        }
    }

    void KeyInit()
    {
        // Starts a key timer if none is running and keys are below the maximum, so the catch-up
        // below has an end time to measure from.
        if (UserItemData._keyEndTime == -1 && UserItemData._keyCnt < UserItemData.GetKeyMaxCnt())
            UserItemData._keyEndTime = Util.GetUnixTime() + DBLoader.itemEtcDts[0].KeyCoolTime;
        

        if (UserItemData._keyEndTime == -1)
        {
            _update = true;
            return;
        }
        if (UserItemData._keyCnt >= UserItemData.GetKeyMaxCnt())
        {
            _update = true;
            return;
        }
        int Lcnt = 0;
        // Same catch-up as for stamina, using the key cool time from the item table.
        if (UserItemData._keyEndTime <= Util.GetUnixTime())
        {
            int Ltime = Util.GetUnixTime() - UserItemData._keyEndTime;
            Lcnt = 1 + (Ltime / DBLoader.itemEtcDts[0].KeyCoolTime);
            UserItemData._keyEndTime = Util.GetUnixTime() + DBLoader.itemEtcDts[0].KeyCoolTime - (Ltime % DBLoader.itemEtcDts[0].KeyCoolTime);
        }

        if (UserItemData._keyCnt + Lcnt > UserItemData.GetKeyMaxCnt())
            UserItemData._keyCnt = UserItemData.GetKeyMaxCnt();
        else
            UserStageData.AddKey(Lcnt);
        UserItemData.SaveData();
        
        _update = true;
    }

    public void SetKeyText()
    {
        // The key texts are written only while the item box board exists and is active.
        if (GameSceneClass._gUIItemBoxBoard != null && GameSceneClass._gUIItemBoxBoard.gameObject.activeSelf)
        {
            if (UserItemData._keyEndTime == -1)
                GameSceneClass._gUIItemBoxBoard._txtKeyTime.text = "MAX";
            else
                GameSceneClass._gUIItemBoxBoard._txtKeyTime.text = Util.GetReplaceTime3(UserItemData._keyEndTime - Util.GetUnixTime());
            GameSceneClass._gUIItemBoxBoard._txtKeyCnt.text = string.Format("({0}/{1})", UserItemData._keyCnt, UserItemData.GetKeyMaxCnt());
        }
        
    }
    public void Init()
    {
        StaminaInit();
        KeyInit();
    }
    private void OnEnable()
    {
        Init();
    }

}
