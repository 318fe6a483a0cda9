/*
 * Profile popup that shows the current nickname each time it is enabled and, through the optional
 * change button, opens the top bar's nickname change popup.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIPopupMyProfile : UIPopup
{
	public Text _nicknameText;

	public Text _totalEnhLvText;

	public Text _minionEnhLvText;

	public Text _heroEnhLvText;

	public Text _towerEnhLvText;

	public Button _changeNickBtn;

	public override void Awake()
	{
		if (this._changeNickBtn != null)
		{
			this._changeNickBtn.onClick.AddListener(new UnityAction(this.OnClickChangeNick));
		}
	}

	public override void OnEnable()
	{
		base.OnEnable();
		this._nicknameText.text = UserData._nickName;
	}

	private void OnClickChangeNick()
	{
		GameSceneClass._gTopBarUiRoot._changeNickPopupObj.SetActive(true);
	}
}
