/*
 * Nickname entry popup that asks the server to check a new nickname. Each enable resets the form.
 * Confirming an empty field does nothing; otherwise the input is hidden and a loading indicator
 * shows until the callback returns.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIPopupNickEdit : UIPopup
{
	public InputField _ifNick;

	public Button _btnConfirm;

	public GameObject _warningTextObj;

	public GameObject _loadingObj;

	public override void Awake()
	{
		if (this._btnConfirm != null)
		{
			this._btnConfirm.onClick.AddListener(new UnityAction(this.OnClickConfirm));
		}
	}

	public override void OnEnable()
	{
		base.OnEnable();
		this._ifNick.text = string.Empty;
		this._ifNick.gameObject.SetActive(true);
		this._warningTextObj.SetActive(false);
		this._loadingObj.SetActive(false);
		this._btnConfirm.interactable = true;
	}

	private void OnClickConfirm()
	{
		if (this._ifNick.text.Length == 0)
		{
			return;
		}
		this._btnConfirm.interactable = false;
		this._loadingObj.SetActive(true);
		this._ifNick.gameObject.SetActive(false);
		this._warningTextObj.SetActive(false);
		GameSceneClass._gNetworkManager.Protocol_check_nickname_Req(this._ifNick.text, delegate(string changedNick)
		{
			this._loadingObj.SetActive(false);
			// An empty result means the name was rejected, so the field returns with the warning.
			// Any other value is saved to player prefs, the popup closes, and both the profile
			// popup and currency bar labels are updated.
			if (changedNick.Equals(string.Empty))
			{
				this._ifNick.gameObject.SetActive(true);
				this._warningTextObj.SetActive(true);
			}
			else
			{
				UserData._nickName = changedNick;
				PlayerPrefEx.setString("_nickName", UserData._nickName);
				this.OnClose();
				GameSceneClass._gTopBarUiRoot._profilePopupObj._nicknameText.text = changedNick;
				GameSceneClass._gUiCurrency._nickNameText.text = changedNick;
			}
			// Re-enabled on both outcomes so another attempt can be made.
			this._btnConfirm.interactable = true;
		});
	}
}
