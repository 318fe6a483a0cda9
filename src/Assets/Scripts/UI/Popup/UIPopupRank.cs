/*
 * Leaderboard popup that builds a scrolling list of rank cells from server responses. It persists
 * across scene loads and registers itself in GameSceneClass. Enabling it loads the world list, and
 * the my-rank and world buttons swap between the two views. While a request is pending,
 * _bNowLoading and the disabled buttons block new requests. Cells are cloned from a template and
 * destroyed on disable or before each reload.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIPopupRank : UIPopup
{
	public UIRankCell _cellClone;

	public ScrollRect _scrollRt;

	private Transform _contentsTrm;

	public Image _loadingBarImg;

	public Button _btnGetMyRank;

	public Button _btnGetWorldRank;

	/// <summary>
	/// True from the start of a request until its callback finishes; the click handlers return
	/// early while it is set.
	/// </summary>
	private bool _bNowLoading;

	public override void Awake()
	{
		base.Awake();
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		GameSceneClass._gUIRankPopup = this;
		this._contentsTrm = this._scrollRt.content;
	}

	public override void OnEnable()
	{
		base.OnEnable();
		this._bNowLoading = false;
		this._btnGetWorldRank.gameObject.SetActive(false);
		this._btnGetMyRank.gameObject.SetActive(true);
		this.MakeCellByRankProtocolType(eRankType.World);
	}

	private void OnDisable()
	{
		this.deleteCell();
	}

	public void Init()
	{
		base.gameObject.SetActive(true);
	}

	public void MakeCellByRankProtocolType(eRankType _rType)
	{
		this.deleteCell();
		this._loadingBarImg.gameObject.SetActive(true);
		this._bNowLoading = true;
		this._btnGetMyRank.interactable = false;
		this._btnGetWorldRank.interactable = false;
		if (_rType == eRankType.My)
		{
			GameSceneClass._gNetworkManager.Protocol_rank_get_my_wave_Req(delegate(RANK_MY_INFO myInfo, RANK_RANGE_INFO[] rangeInfos)
			{
				this._loadingBarImg.gameObject.SetActive(false);
				// myOffset becomes the player's 1-based position within the returned range, or
				// stays 0 if the player is absent.
				int myOffset = 0;
				int myCellIdx = 0;
				for (int i = 0; i < rangeInfos.Length; i++)
				{
					if (myInfo.ca_uid.Equals(rangeInfos[i].ca_uid))
					{
						myOffset = i + 1;
						break;
					}
				}
				// Converts the player's rank into the index of the first range entry. For example,
				// rank 57 at position 3 gives startIdx 54, so the cells show ranks 55, 56 and 57
				// onward.
				int startIdx = Convert.ToInt32(myInfo.rank) - myOffset;
				MonoBehaviour.print(string.Format("myInfo.Rank = {0}", myInfo.rank));
				for (int j = 0; j < rangeInfos.Length; j++)
				{
					this.makeOneCell(startIdx + j, rangeInfos[j].ca_uid, rangeInfos[j].nickname, rangeInfos[j].score, rangeInfos[j].lv_enhance_avg);
					if (UserData._CaUId.Equals(rangeInfos[j].ca_uid))
					{
						myCellIdx = j;
					}
				}
				this._btnGetMyRank.gameObject.SetActive(false);
				this._btnGetWorldRank.gameObject.SetActive(true);
				this._btnGetMyRank.interactable = true;
				this._btnGetWorldRank.interactable = true;
				this._bNowLoading = false;
				// Scrolls the player's cell toward the top at 52.1 units per row; for example,
				// index 4 moves the content to 208.4.
				this._scrollRt.content.DOLocalMoveY((float)myCellIdx * 52.1f, 0.4f, false).SetDelay(0.1f).OnComplete(delegate()
				{
					MonoBehaviour.print("_scrollRt.content : " + this._scrollRt.content.localPosition);
				});
			});
		}
		else if (_rType == eRankType.World)
		{
			GameSceneClass._gNetworkManager.Protocol_rank_get_top_wave_Req(delegate(RANK_TOP_RANK[] topRanks)
			{
				this._loadingBarImg.gameObject.SetActive(false);
				for (int i = 0; i < topRanks.Length; i++)
				{
					// World ranks are displayed from the array position, so entry 0 shows rank 1.
					this.makeOneCell(i, topRanks[i].ca_uid, topRanks[i].nickname, topRanks[i].score, topRanks[i].lv_enhance_avg);
				}
				this._btnGetWorldRank.gameObject.SetActive(false);
				this._btnGetMyRank.gameObject.SetActive(true);
				this._btnGetMyRank.interactable = true;
				this._btnGetWorldRank.interactable = true;
				this._bNowLoading = false;
			});
		}
	}

	private void makeOneCell(int _idx, string _ca_uid, string _nickname, string _wave, string _enhanceLv)
	{
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this._cellClone.gameObject);
		gameObject.SetActive(true);
		gameObject.transform.SetParent(this._scrollRt.content);
		gameObject.name = "Rank_" + _idx;
		UIRankCell component = gameObject.GetComponent<UIRankCell>();
		// The displayed rank is _idx + 1, and wave and enhance level arrive as strings that are
		// parsed to ints here.
		component.MakeCell(_idx + 1, _nickname, Convert.ToInt32(_wave), Convert.ToInt32(_enhanceLv));
		gameObject.transform.localScale = Vector3.one;
		gameObject.SetActive(true);
		if (UserData._CaUId.Equals(_ca_uid))
		{
			component.SelectCell();
		}
	}

	private void deleteCell()
	{
		for (int i = 0; i < this._contentsTrm.childCount; i++)
		{
			GameObject gameObject = this._contentsTrm.GetChild(i).gameObject;
			// The template is skipped by name so it survives. Object.Destroy is deferred to the
			// end of the frame, so child indices stay stable during the loop.
			if (!gameObject.name.Equals(this._cellClone.name))
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}

	private void OnClickNickEdit()
	{
		if (this._bNowLoading)
		{
			return;
		}
		GameSceneClass._gLobbyUiRoot._nickEditPopupObj.gameObject.SetActive(true);
	}

	public void OnClickGetMyRank()
	{
		if (this._bNowLoading)
		{
			return;
		}
		this.MakeCellByRankProtocolType(eRankType.My);
	}

	public void OnClickGetWorldRank()
	{
		if (this._bNowLoading)
		{
			return;
		}
		this.MakeCellByRankProtocolType(eRankType.World);
	}
}
