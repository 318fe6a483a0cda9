/*
 * A popup that registers itself in GameSceneClass, survives scene loads and opens only when a
 * successful policy check (success is the string "true") reports a policy_ver other than the one
 * saved under "_policyVer". Agreeing saves that version, so the popup stays shut until the
 * server's version changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPolicyPopup : UIPopup
{
    public Button _btnAgree;
    public Button _btnLink;

    public CHECK_POLICY _policyData;

    public override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(gameObject);
        GameSceneClass._gUIPolicyPopup = this;

        _btnAgree.onClick.AddListener(OnClickAgree);
        _btnLink.onClick.AddListener(OnClickLink);
    }

    // Opens when the server policy version is not the one the player agreed to
    public void Show()
    {
        if (_policyData == null || !_policyData.success.Equals("true"))
            return;

        if (PlayerPrefEx.getString("_policyVer").Equals(_policyData.result.policy_ver))
            return;

        gameObject.SetActive(true);
    }

    public void OnClickAgree()
    {
        PlayerPrefEx.setString("_policyVer", _policyData.result.policy_ver);
        OnClose();
    }

    public void OnClickLink()
    {
        Application.OpenURL(_policyData.result.policy_url);
    }
}
