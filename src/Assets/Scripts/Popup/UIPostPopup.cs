/*
 * Lists the server's mail messages as scrollable cells with live countdowns, and lets the player
 * claim each one. UIPostPopup.Init clears old cells, shows the loading overlay and sends the
 * message request. OnCallBackMessageGet stores the reply, rebuilds the cells through MakeCell when
 * the popup is active, and sets the top-bar badge. Claiming a cell flies a copy of its icon to the
 * currency bar, passes the quantity to that currency's update method, sends the receive request
 * and removes the cell. OnCallBackMessageReceive then hides the overlay. Both classes share state
 * through GameSceneClass, including the popup's _cellList and _loading.
 */
using DG.Tweening;
using GameDataEditor;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Stores;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// One mail message row, which reads and writes the popup's shared cell list and loading overlay
/// through GameSceneClass._gUIPostPopup.
/// </summary>
public class UIPostCell : MonoBehaviour
{
    /// <summary>
    /// Indexed by the message's iid: SettingIcon shows one of these, and ActItemMove clones it for
    /// the fly-to-currency effect.
    /// </summary>
    public GameObject[] _iconImgs;
    public Text _txtTitle;
    public Text _txtDesc;
    public Text _txtCnt;
    public Text _txtEndTime;
    public Button _btnSend;

    /// <summary>
    /// The message this row shows; Update does nothing until MakeCell sets it.
    /// </summary>
    public MESSAGE_GET_MSG _msg;
    int _type;

    void Awake()
    {
        // 버튼이벤트
        _btnSend.onClick.AddListener(() =>
        {
            OnClickReceive();
        });
    }

    public void MakeCell(MESSAGE_GET_MSG msg)
    {
        _msg = msg;
        _txtTitle.text = Global.getText(string.Format("UI_Mail_Title{0}", msg.message_form));
        _txtDesc.text = Global.getText(string.Format("UI_Mail_Message{0}", msg.message_form));

        // Remaining time is limit_date as seconds since 1970, minus Util.GetUnixTime(). For
        // example, a limit 1,000,100 s after the epoch at a current time of 1,000,000 s passes 100
        // to GetReplaceTime2.
        TimeSpan span = DateTime.Parse(msg.limit_date) - new DateTime(1970, 1, 1, 0, 0, 0);
        DateTime deadTime = DateTime.Parse(msg.limit_date);
        print(deadTime.ToString());

        // Convert.ToInt32 rounds the seconds and throws OverflowException once they pass
        // int.MaxValue.
        int _deadTime = Convert.ToInt32(span.TotalSeconds);
        int nowTime = Util.GetUnixTime();
        gameObject.SetActive(true);

        _txtCnt.text = Util.GetThousandCommaText(Convert.ToInt32(msg.qty));
        _txtEndTime.text = string.Format("{0}", Util.GetReplaceTime2(_deadTime - nowTime));

        SettingIcon(Convert.ToInt32(msg.iid));
    }

    public void MakeLocalCell(int iNo, int cnt, string desc, string title, int time)
    {

    }

    /// <summary>
    /// Activates only the icon whose index equals idx; an idx outside the array leaves every icon
    /// hidden.
    /// </summary>
    public void SettingIcon(int idx)
    {
        for(int i = 0; i < _iconImgs.Length; ++i)
        {
            _iconImgs[i].SetActive(i == idx);
        }
    }

    public void OnClickReceive()
    {
        // A visible loading overlay means a receive request is still pending, so claims are
        // ignored until OnCallBackMessageReceive hides it.
        if (GameSceneClass._gUIPostPopup._loading.activeSelf)
            return;

        int idx = Convert.ToInt32(_msg.iid);

        // iid 1 is refused when Util.GetStorageMaxCheck() returns 2 or 3, and iid 2 when it
        // returns 1 or 3; any other iid skips the storage check.
        if(idx == 1)
        {
            if(Util.GetStorageMaxCheck() == 2 || Util.GetStorageMaxCheck() == 3)
            {
                GameSceneClass._gUiRoot.ShowSimpleAlert(Global.getText("Storage_Max"));
                return;
            }
        }
        else if(idx == 2)
        {
            if(Util.GetStorageMaxCheck() == 1 || Util.GetStorageMaxCheck() == 3)
            {
                GameSceneClass._gUiRoot.ShowSimpleAlert(Global.getText("Storage_Max"));
                return;
            }
        }

        // The icon effect and the currency update run only for iids that have an icon, while the
        // request and removal below run for every iid.
        if (idx < _iconImgs.Length)
            GameSceneClass._gUIPostPopup.ActItemMove(_iconImgs[idx], idx, Convert.ToInt32(_msg.qty));

        GameSceneClass._gUIPostPopup._loading.SetActive(true);
        // The row is removed right after the request is sent, without waiting for the server's
        // answer.
        GameSceneClass._gNetworkManager.Protocol_Message_Receive_Req(_msg.mid);
        CellRemove();

    }

    /// <summary>
    /// Drops this row from the popup's list, refreshes the top-bar badge from the remaining count
    /// and destroys the row. More than 9 rows shows "!", 1 to 9 shows the number, and 0 hides the
    /// alert; for example, 10 rows left shows "!".
    /// </summary>
    void CellRemove()
    {
        GameSceneClass._gUIPostPopup._cellList.Remove(this.gameObject);

        GameSceneClass._gTopBarUiRoot._goPostAlert.SetActive(true);

        int cnt = GameSceneClass._gUIPostPopup._cellList.Count;
        if (cnt > 9)
        {
            GameSceneClass._gTopBarUiRoot._txtPostCnt.text = "!";
        }
        else if (cnt > 0)
        {
            GameSceneClass._gTopBarUiRoot._txtPostCnt.text = cnt.ToString();
        }
        else
        {
            GameSceneClass._gTopBarUiRoot._goPostAlert.SetActive(false);
        }

        Destroy(this.gameObject);
    }

    /// <summary>
    /// Each frame re-parses limit_date, refreshes the countdown text and removes the row once no
    /// time remains.
    /// </summary>
    void Update()
    {
        if(_msg != null)
        {
            TimeSpan span = DateTime.Parse(_msg.limit_date) - new DateTime(1970, 1, 1, 0, 0, 0);

            int _deadTime = Convert.ToInt32(span.TotalSeconds);
            int nowTime = Util.GetUnixTime();

            _txtEndTime.text = string.Format("{0}", Util.GetReplaceTime2(_deadTime - nowTime));

            if (_deadTime - nowTime <= 0)
                CellRemove();
        }
    }
}


public class UIPostPopup : UIPopup
{
    public GameObject _postCell;
    public ScrollRect _scroll;

    public GameObject _gameObject;
    public Transform _transform;

    public Button _btnNoti;
    public List<GameObject> _cellList = new List<GameObject>();
    public Text _txtAlert;
    public Text _txtNotiDesc;
    public GameObject _loading;

    /// <summary>
    /// Last server reply, kept even while the popup is hidden so MakeCell can build cells from it
    /// later.
    /// </summary>
    public MESSAGE_GET _msgGet;

    public override void Awake()
    {
        base.Awake();
        // Keeps the popup, and its registration in GameSceneClass, alive across scene loads.
        DontDestroyOnLoad(this.gameObject); ;
        _btnNoti.onClick.AddListener(() => 
        {
            OnClickNoti();
        });

        // Registers as the shared instance that cells use for the cell list, the loading overlay
        // and ActItemMove.
        GameSceneClass._gUIPostPopup = this;

        _gameObject = this.gameObject;
        _transform = this.transform;

        // The notice text shows the version from the first entry of DBLoader.gameVersionDts.
        _txtNotiDesc.text = string.Format(Global.getText("UI_Text_Mail_Version_Update"), DBLoader.gameVersionDts[0].GameVer);
    }

    public override void OnEnable()
    {
        base.OnEnable();
    }

    public void OnCallBackMessageGet(MESSAGE_GET msgGet)
    {
        _msgGet = msgGet;

        // Cells are rebuilt only while the popup is active; otherwise the reply waits in _msgGet.
        if (_gameObject.activeSelf)
            MakeCell();

        // The badge uses the server's count, which can differ from the number of cells, since
        // MakeCell skips messages close to expiry. The top bar is touched only while the lobby
        // root exists.
        int cnt = Convert.ToInt32(_msgGet.result.count);

        if (cnt > 0)
        {
            if (GameSceneClass._gLobbyUiRoot != null)
                GameSceneClass._gTopBarUiRoot._goPostAlert.SetActive(true);

            if (cnt > 9)
            {
                if (GameSceneClass._gLobbyUiRoot != null)
                    GameSceneClass._gTopBarUiRoot._txtPostCnt.text = "!";
            }
            else
            {
                if (GameSceneClass._gLobbyUiRoot != null)
                    GameSceneClass._gTopBarUiRoot._txtPostCnt.text = cnt.ToString();
            }
        }
        else
        {
            if (GameSceneClass._gLobbyUiRoot != null)
                GameSceneClass._gTopBarUiRoot._goPostAlert.SetActive(false);
        }
    }

    public void OnCallBackMessageReceive()
    {
        _loading.SetActive(false);
    }

    public void PostReq()
    {
        GameSceneClass._gNetworkManager.Protocol_Message_Get_Req();
    }

    /// <summary>
    /// Resets and opens the popup, then requests mail. Because the popup is already active,
    /// OnCallBackMessageGet calls MakeCell when it is handed the reply.
    /// </summary>
    public void Init()
    {
        for (int i = 0; i < _cellList.Count; ++i)
            Destroy(_cellList[i]);

        _cellList.Clear();
        this.gameObject.SetActive(true);

        // Scrolls the list back to the top.
        _scroll.content.localPosition = Vector3.zero;
        // The overlay stays visible until MakeCell hides it.
        _loading.SetActive(true);
        _txtAlert.text = string.Empty;
        PostReq();
        print(Util.GetTimeHour());
    }

    /// <summary>
    /// Rebuilds every row from _msgGet, and does nothing before the first reply has been stored.
    /// </summary>
    public void MakeCell()
    {
        if (_msgGet == null)
        {
            return;
        }

        for (int i = 0; i < _cellList.Count; ++i)
            Destroy(_cellList[i]);

        _cellList.Clear();

        _loading.SetActive(false);
        for (int i = 0; i < _msgGet.result.message.Length; ++i)
        {
            TimeSpan span = DateTime.Parse(_msgGet.result.message[i].limit_date) - new DateTime(1970, 1, 1, 0, 0, 0);

            int _deadTime = Convert.ToInt32(span.TotalSeconds);
            int nowTime = Util.GetUnixTime();

            // Messages with 3 seconds or less left are skipped; one with 4 seconds left still gets
            // a row.
            if (_deadTime - nowTime <= 3)
                continue;

            GameObject newObj = Instantiate(_postCell);
            Transform objTransform = newObj.transform;
            UIPostCell uiScript = newObj.GetComponent<UIPostCell>();

            // Parented under the scroll content, with its scale then reset to one.
            objTransform.SetParent(_scroll.content);
            objTransform.localScale = Vector3.one;

            uiScript.MakeCell(_msgGet.result.message[i]);

            _cellList.Add(newObj);
        }

        // Shows the empty-mail text when no message arrived or every one was skipped.
        if (_cellList.Count <= 0)
        {
            _txtAlert.text = Global.getText("UI_Text_Mail_Empty");
        }
        else
        {
            _txtAlert.text = string.Empty;
        }
    }

    public void LocalPost()
    {

    }

    /// <summary>
    /// Clones goItem under the popup at goItem's world position and passes cnt to the matching
    /// currency update at once. With ani true, it then moves the clone to that currency's icon.
    /// </summary>
    public void ActItemMove(GameObject goItem, int idx, int cnt, bool ani = true)
    {

        GameObject item = GameObject.Instantiate(goItem);
        // This local named transform hides the component property, so the popup itself is written
        // as this.transform.
        Transform transform = item.transform;
        transform.SetParent(this.transform);
        transform.localScale = Vector3.one;
        transform.position = goItem.transform.position;

        var targetPos = Vector3.zero;
        eWorkerType iType = eWorkerType.None;
        // idx 0 to 2 map to gold, wood and jewel, and 3 to 6 all map to the enhance stone. Any
        // other idx keeps target Vector3.zero and iType None, and updates no currency.
        switch (idx)
        {
            case 0:
                iType = eWorkerType.GoldWorker;
                targetPos = GameSceneClass._gUiCurrency._goldIcon.position;
                GameSceneClass._gUiCurrency.UpdateGold(cnt, true);
                break;
            case 1:
                iType = eWorkerType.WoodWorker;
                targetPos = GameSceneClass._gUiCurrency._woodIcon.position;
                GameSceneClass._gUiCurrency.UpdateWood(cnt, true, false);
                break;
            case 2:
                iType = eWorkerType.JewelWorker;
                targetPos = GameSceneClass._gUiCurrency._jewelIcon.position;
                GameSceneClass._gUiCurrency.UpdateJewel(cnt, true, false);
                break;
            case 3:
                iType = eWorkerType.Enhance;
                targetPos = GameSceneClass._gUiCurrency._enhanceIcon.position;
                GameSceneClass._gUiCurrency.UpdateEnhanceStone(cnt, true);
                break;
            case 4:
                iType = eWorkerType.Enhance;
                targetPos = GameSceneClass._gUiCurrency._enhanceIcon.position;
                GameSceneClass._gUiCurrency.UpdateEnhanceStone(cnt, true);
                break;
            case 5:
                iType = eWorkerType.Enhance;
                targetPos = GameSceneClass._gUiCurrency._enhanceIcon.position;
                GameSceneClass._gUiCurrency.UpdateEnhanceStone(cnt, true);
                break;
            case 6:
                iType = eWorkerType.Enhance;
                targetPos = GameSceneClass._gUiCurrency._enhanceIcon.position;
                GameSceneClass._gUiCurrency.UpdateEnhanceStone(cnt, true);
                break;
        }

        if (ani == true)
        {
            // The move takes 1.1 s. The joined scale to half starts 0.5 s in and lasts 0.3 s, so
            // it ends while the move continues. The callback then pulses the currency icon and
            // destroys the clone.
            Sequence seq = DOTween.Sequence();
            seq.Append(transform.DOMove(targetPos, 1.1f));
            seq.Join(transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 0.3f).SetDelay(0.5f));
            seq.AppendCallback(() =>
            {
                GameSceneClass._gUiCurrency.IconScale(iType);
                Destroy(item);
            });
        }
    }

    /// <summary>
    /// Opens the server notice popup through Init(true).
    /// </summary>
    public void OnClickNoti()
    {
        GameSceneClass._gUIServerNotiPopup.Init(true);
    }
}
