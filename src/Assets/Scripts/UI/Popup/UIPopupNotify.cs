/*
 * Slide-in tutorial notice panel. setTutorialData activates it, tweens the main transform up to
 * openPosY over 0.7 s, and shows the icon and text for the tutorial kind. The close button appears
 * only when that tween completes, so the panel cannot be closed mid-slide. btnClose slides the
 * panel down to hidePosY and hides it; unless the map UI is open, it then brings the top bar to
 * the front.
 */
using System.Text;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIPopupNotify : MonoBehaviour
{
	private StringBuilder _mySb;

	public Text _titleText;

	public Text _detailInfoText;

	public Text _woodNumText;

	public Text oreNumText;

	public GameObject[] _notifyIcons;

	public Button _closeBtn;

	public Transform _mainTrm;

	private float openPosY = 11f;

	private float hidePosY = -350f;

	private void Awake()
	{
		this._mySb = new StringBuilder();
		this._closeBtn.onClick.RemoveAllListeners();
		this._closeBtn.onClick.AddListener(delegate()
		{
			this.btnClose();
		});
	}

	private void OnEnable()
	{
		if (MGScene.instance._subUiTs != null)
		{
			MGScene.instance._subUiTs.SetAsFirstSibling();
		}
		// Both the wood and ore labels show CostFirst of upgrade entry 7.
		this._woodNumText.text = DBLoader.upgradeDts[7].CostFirst.ToString();
		this.oreNumText.text = DBLoader.upgradeDts[7].CostFirst.ToString();
	}

	public void setTutorialData(eTutorialKind eTKind)
	{
		this._closeBtn.gameObject.SetActive(false);
		base.gameObject.SetActive(true);
		this._mainTrm.DOLocalMoveY(this.openPosY, 0.7f, false).SetEase(Ease.InBack).OnComplete(delegate()
		{
			this._closeBtn.gameObject.SetActive(true);
		});
		this._titleText.text = Global.getText("UI_Tutorial_WaveTitle");
		int num = this._notifyIcons.Length;
		for (int i = 0; i < num; i++)
		{
			this._notifyIcons[i].SetActive(false);
		}
		// The tutorial kind's integer value indexes _notifyIcons, so the array order must match
		// the enum. For example, kind value 2 shows icon 2 and loads text key
		// UI_Tutorial_WaveClear2.
		this._notifyIcons[(int)eTKind].SetActive(true);
		this._mySb.Remove(0, this._mySb.Length);
		this._mySb.AppendFormat("UI_Tutorial_WaveClear{0}", ((int)eTKind).ToString());
		this._detailInfoText.text = Global.getText(this._mySb.ToString());
	}

	public void btnClose()
	{
		MGSound._instance.playEff("fx_click_02", 1f, false);
		this._mainTrm.DOLocalMoveY(this.hidePosY, 0.7f, false).SetEase(Ease.OutBack).OnComplete(delegate()
		{
			base.gameObject.SetActive(false);
			if (GameSceneClass._gUIMap != null && GameSceneClass._gUIMap.gameObject.activeSelf)
			{
				MonoBehaviour.print("UIMap");
			}
			else
			{
				GameSceneClass._gTopBarUiRoot.transform.SetAsLastSibling();
			}
		});
	}
}
