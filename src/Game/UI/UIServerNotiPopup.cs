/*
 * A notice popup that registers itself in GameSceneClass and survives scene loads. Init fills it
 * from _notiData when the server check succeeded. With bUpdate it instead shows the first GameVer
 * entry in the localized update text and opens even without a notice, leaving the title empty.
 */
using UnityEngine.UI;

public class UIServerNotiPopup : UIPopup
{
    public Text _txtTitle;
    public Text _txtDesc;

    public CHECK_NOTI _notiData;

    public override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(gameObject);
        GameSceneClass._gUIServerNotiPopup = this;
    }

    // Opens the server notice; bUpdate: the version update notice pinned in the mailbox
    public void Init(bool bUpdate = false)
    {
        bool hasNoti = _notiData != null && _notiData.success.Equals("true");

        if (bUpdate)
        {
            _txtTitle.text = hasNoti ? _notiData.result.title : string.Empty;
            _txtDesc.text = string.Format(Global.getText("UI_Text_Mail_Version_Update"), DBLoader.gameVersionDts[0].GameVer);
        }
        else
        {
            if (!hasNoti)
                return;

            _txtTitle.text = _notiData.result.title;
            _txtDesc.text = _notiData.result.contents;
        }

        gameObject.SetActive(true);
    }
}
