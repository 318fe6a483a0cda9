/*
 * Shows a notice panel that can be closed: Awake wires the optional close button, and pressing it
 * plays a click sound and hides the panel's game object.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIPopupDevNotiPopup : MonoBehaviour
{
	private StringBuilder _sb;

	public GameObject _closeBtnObj;

	private void Awake()
	{
		this._sb = new StringBuilder();
		if (this._closeBtnObj != null)
		{
			this._closeBtnObj.GetComponent<Button>().onClick.RemoveAllListeners();
			this._closeBtnObj.GetComponent<Button>().onClick.AddListener(delegate()
			{
				this.btnClickClose();
			});
		}
	}

	private void btnClickClose()
	{
		MGSound._instance.playEff("fx_click_02", 1f, false);
		base.gameObject.SetActive(false);
	}
}
