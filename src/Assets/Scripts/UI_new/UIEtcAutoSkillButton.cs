/*
 * Mirrors the auto-battle button for the auto-skill flag in UserData, with a blue sprite when on.
 * After each refresh, both on enable and after a toggle, it calls
 * GameSceneClass._gMGAutoSkill.playAutoSkill.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public class UIEtcAutoSkillButton : MonoBehaviour
{
    public Text textUi;
    private StringBuilder _mySb;

    private Image myImgObj;
    public Image iconImg;

    void Awake()
    {
        _mySb = new StringBuilder();
        myImgObj = gameObject.GetComponent<Image>();
    }

    void OnEnable()
    {
        if (gameObject.activeInHierarchy)
        {
            setAutoBattleText();
            // This runs on every enable as well as every toggle, so playAutoSkill is called with
            // the current flag value, on or off.
            GameSceneClass._gMGAutoSkill.playAutoSkill();
        }
    }

    public void ToggleAutoSkill()
    {
        if (UserData._autoSkillOnOff == 0)
        {
            UserData._autoSkillOnOff = 1;
        }
        else
        {
            UserData._autoSkillOnOff = 0;
        }

        PlayerPrefEx.setInt("_autoSkillOnOff", UserData._autoSkillOnOff);
        setAutoBattleText();
        GameSceneClass._gMGAutoSkill.playAutoSkill();
    }

    public void setAutoBattleText()
    {
        if (UserData._autoSkillOnOff == 1)
        {
            myImgObj.sprite = Global._sprDic["Btn_Blue"];
            iconImg.color = Color.white;
        }
        else
        {
            myImgObj.sprite = Global._sprDic["Btn_White"];
            iconImg.color = Color.gray;
        }
    }
}
