/*
 * Keeps a button's look in step with the shared auto-battle flag in UserData. The flag is toggled
 * between 0 and 1 and saved through PlayerPrefEx, and the button sprite and icon tint are
 * refreshed on enable and after each toggle.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public class UIEtcAutoBattleButton : MonoBehaviour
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
        }
    }

    public void ToggleAutoBattle()
    {
        // Any value other than 0 becomes 0, so after a toggle the flag is always 0 or 1.
        if (UserData._autoBattleOnOff == 0)
        {
            UserData._autoBattleOnOff = 1;
        }
        else
        {
            UserData._autoBattleOnOff = 0;
        }

        PlayerPrefEx.setInt("_autoBattleOnOff", UserData._autoBattleOnOff);
        setAutoBattleText();
    }

    void setAutoBattleText()
    {
        if (UserData._autoBattleOnOff == 1)
        {
            myImgObj.sprite = Global._sprDic["Btn_Orange"];
            iconImg.color = Color.white;
        }
        else
        {
            myImgObj.sprite = Global._sprDic["Btn_White"];
            iconImg.color = Color.gray;
        }
    }
}
