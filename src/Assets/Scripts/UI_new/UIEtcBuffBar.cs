/*
 * Shows the remaining time of the auto-mana and speed buffs and counts it down once per second
 * while the bar is enabled. OnEnable hides all three entries, and refreshBuffInfo then shows those
 * that have time left or an infinite flag. A coroutine decrements the counters through UserData
 * and rewrites their labels, and OnDisable stops it so no countdown runs while the bar is hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public class UIEtcBuffBar : MonoBehaviour
{

    private StringBuilder _mySb;

    public GameObject _automanaObj;
    public GameObject _speed25Obj;
    public GameObject _speed3Obj;

    public Text _automanaCountText;
    public Text _speed25CountText;
    public Text _speed3CountText;

    // Use this for initialization
    void Awake()
    {
        _mySb = new StringBuilder();
    }

    void OnEnable()
    {
        _automanaObj.SetActive(false);
        _speed25Obj.SetActive(false);
        _speed3Obj.SetActive(false);
        refreshBuffInfo();
        StartCoroutine(UpdateTxt());
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }

    private IEnumerator UpdateTxt()
    {
        while (true)
        {
            // Only one speed buff drains per tick. The x3 counter has priority, so the x2.5
            // counter waits until x3 reaches zero, and neither drains while the speed-infinite
            // flag is 1.
            if (UserData._speed3Cnt > 0 && UserData._speedInfinite ==0)
            {
                UserData.UpdateSpeed3(-1);
                _speed3CountText.text = Util.GetReplaceTime3(UserData._speed3Cnt);
            }
            else if (UserData._speed2Cnt > 0 && UserData._speedInfinite == 0)
            {
                UserData.UpdateSpeed2(-1);
                _speed25CountText.text = Util.GetReplaceTime3(UserData._speed2Cnt);
            }

            // Auto-mana drains on the same tick as the speed buffs, independent of which speed
            // branch ran.
            if (UserData._autoManaCnt > 0)
            {
                UserData.UpdateMana(-1);
                _automanaCountText.text = Util.GetReplaceTime3(UserData._autoManaCnt);
            }


            yield return new WaitForSeconds(1.0f);

        }
    }

    public void refreshBuffInfo()
    {

        if (UserData._autoManaCnt > 0 || UserData._autoManaInfinite == 1)
        {
            _automanaObj.SetActive(true);

            string _str = Util.GetReplaceTime3(UserData._autoManaCnt);
            // The infinite flag replaces the formatted time with ∞, even when the counter is above
            // zero.
            if (UserData._autoManaInfinite == 1)
                _str = "∞";

            _automanaCountText.text = _str;

        }
        // The x2.5 entry has no infinite case; it is shown only while its counter is positive.
        if (UserData._speed2Cnt > 0)
        {
            _speed25Obj.SetActive(true);
            string _str = Util.GetReplaceTime3(UserData._speed2Cnt);

            _speed25CountText.text = _str;
        }
        if (UserData._speed3Cnt > 0 || UserData._speedInfinite == 1)
        {
            _speed3Obj.SetActive(true);
            string _str = Util.GetReplaceTime3(UserData._speed3Cnt);

            if (UserData._speedInfinite == 1)
                _str = "∞";

            _speed3CountText.text = _str;
        }
    }
}
