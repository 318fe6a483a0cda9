/*
 * Quit confirmation popup that moves in front of its siblings whenever it is enabled. Yes stores
 * the current Unix time as the town out time and quits the application. No closes the popup; in
 * BattleGround mode it also sets the game status to Playing and restores time scale 1.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIPopupQuit : MonoBehaviour
{
	public Button[] _myButtons;

	private void Awake()
	{
		if (this._myButtons != null)
		{
			Button[] myButtons = this._myButtons;
			for (int i = 0; i < myButtons.Length; i++)
			{
				// Copied into a local on each pass so each listener hands its own button to
				// btnClick.
				GameObject btnObj = myButtons[i].gameObject;
				myButtons[i].GetComponent<Button>().onClick.RemoveAllListeners();
				myButtons[i].GetComponent<Button>().onClick.AddListener(delegate()
				{
					this.btnClick(btnObj);
				});
			}
		}
	}

	private void OnEnable()
	{
		base.transform.SetAsLastSibling();
	}

	private void btnClick(GameObject inGo)
	{
		for (int i = 0; i < this._myButtons.Length; i++)
		{
			if (inGo == this._myButtons[i].gameObject)
			{
				if (inGo.name.Equals("YesButton"))
				{
					UserTownData.SetOutTime(Util.GetUnixTime());
					Application.Quit();
					break;
				}
				if (inGo.name.Equals("NoButton"))
				{
					if (Global._nowGameMode.Equals(eNowGameMode.BattleGround))
					{
						Global._gameStat = eGameStatus.Playing;
						Time.timeScale = 1f;
					}
					base.gameObject.SetActive(false);
					break;
				}
			}
		}
	}
}
