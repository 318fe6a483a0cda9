/*
 * Network error popup. ShowPopup activates it, moves it in front of its siblings and prints the
 * error code. Each button in _myButtons routes to btnClick with its own game object, which is
 * matched by name; the close button hides the popup.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIPopupNetConnect : MonoBehaviour
{
	public Button[] _myButtons;

	public Text errorCodeText;

	private void Awake()
	{
		if (this._myButtons != null)
		{
			Button[] myButtons = this._myButtons;
			for (int i = 0; i < myButtons.Length; i++)
			{
				// Copied into a local on each pass so each listener passes its own button.
				GameObject btnObj = myButtons[i].gameObject;
				myButtons[i].GetComponent<Button>().onClick.RemoveAllListeners();
				myButtons[i].GetComponent<Button>().onClick.AddListener(delegate()
				{
					this.btnClick(btnObj);
				});
			}
		}
	}

	public void ShowPopup(int errorCode)
	{
		base.gameObject.SetActive(true);
		base.transform.SetAsLastSibling();
		this.errorCodeText.text = "Error Code : " + errorCode.ToString();
	}

	private void btnClick(GameObject inGo)
	{
		for (int i = 0; i < this._myButtons.Length; i++)
		{
			if (inGo == this._myButtons[i].gameObject)
			{
				if (inGo.name.Equals("ReConnectButton"))
				{
					break;
				}
				if (inGo.name.Equals("CloseButton"))
				{
					base.gameObject.SetActive(false);
					break;
				}
			}
		}
	}
}
