/*
 * Rating popup with five star buttons. Each star handler calls SetStarColor with its count; that
 * method turns every star image white, tints the first N light yellow and remembers N. Awake
 * starts the rating at five. OK opens a store page for more than three stars, otherwise triggers
 * the mail event, and then hides the popup.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIPopupRateUs : UIPopup
{
	public GameObject[] _starIconBtns;

	public Button _rateUsOkBtn;

	public Image[] starImgs;

	private int clickedStarNum;

	public override void Awake()
	{
		// Indexes 0 to 4 are wired in order to star counts 1 to 5, so at least five entries are
		// required.
		if (this._starIconBtns != null)
		{
			this._starIconBtns[0].GetComponent<Button>().onClick.AddListener(new UnityAction(this.OnClickStar1));
			this._starIconBtns[1].GetComponent<Button>().onClick.AddListener(new UnityAction(this.OnClickStar2));
			this._starIconBtns[2].GetComponent<Button>().onClick.AddListener(new UnityAction(this.OnClickStar3));
			this._starIconBtns[3].GetComponent<Button>().onClick.AddListener(new UnityAction(this.OnClickStar4));
			this._starIconBtns[4].GetComponent<Button>().onClick.AddListener(new UnityAction(this.OnClickStar5));
		}
		if (this._rateUsOkBtn != null)
		{
			this._rateUsOkBtn.onClick.AddListener(new UnityAction(this.OnClickRateUs));
		}
		this.SetStarColor(5);
	}

	public override void OnEnable()
	{
		base.OnEnable();
	}

	private void OnClickStar1()
	{
		this.SetStarColor(1);
	}

	private void OnClickStar2()
	{
		this.SetStarColor(2);
	}

	private void OnClickStar3()
	{
		this.SetStarColor(3);
	}

	private void OnClickStar4()
	{
		this.SetStarColor(4);
	}

	private void OnClickStar5()
	{
		this.SetStarColor(5);
	}

	private void OnClickRateUs()
	{
		if (this.clickedStarNum > 3)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.dorteria.GrowTower");
		}
		else
		{
			Debug.LogWarning("###### SendMailEvent");
			Util.SendMailEvent(true);
		}
		Debug.LogWarning("###### clickedStarNum : " + this.clickedStarNum);
		base.gameObject.SetActive(false);
	}

	private void SetStarColor(int num)
	{
		for (int i = 0; i < this.starImgs.Length; i++)
		{
			this.starImgs[i].color = Color.white;
		}
		// starImgs must have at least num entries; for example, num 3 tints indices 0 to 2 and
		// leaves 3 and 4 white.
		for (int j = 0; j < num; j++)
		{
			this.starImgs[j].color = Environments._colorLightYellow;
		}
		this.clickedStarNum = num;
	}
}
