/*
 * A popup that shows one box item and, when allowed, adds it to the player's box list. It records
 * the claim in UserStageData._starReward under _idx + _diff, so each map's box can be taken once
 * per difficulty.
 */
using UnityEngine.UI;

// The star reward box of the stage map: shows the box and gives it once the map has enough stars
public class UIStageGetBox : UIPopup
{
    public Image _imgBox;
    public Text _txtName;
    public Button _btnGet;

    int _boxNo;
    int _idx;
    int _diff;
    bool _bAble;
    System.Action _onGet;

    public override void Awake()
    {
        base.Awake();
        _btnGet.onClick.AddListener(OnClickGet);
    }

    // boxNo : item index of the box, idx : star box of the map, bAble : enough stars, diff : 0 / 50 / 100
    public void Init(int boxNo, System.Action onGet, int idx, bool bAble, int diff)
    {
        _boxNo = boxNo;
        _onGet = onGet;
        _idx = idx;
        _bAble = bAble;
        _diff = diff;

        _imgBox.sprite = MGRes.instance.GetItemSprite(_boxNo);
        _txtName.text = TextLoader.GetLocalizedText(eLocalTextType.ITEM, _boxNo);
        _btnGet.interactable = _bAble;

        gameObject.SetActive(true);
    }

    public void OnClickGet()
    {
        // The claim key joins box and difficulty: box 2 at diff 50 is key 52.
        if (!_bAble || UserStageData._starReward.Contains(_idx + _diff))
            return;

        // With a storage size of 10, the box is refused once 9 boxes are held, as 9 + 1 >= 10.
        if (UserItemData._myItemBoxList.Count + 1 >= Util.GetBoxStorageCnt())
        {
            GameSceneClass._gUiRoot.ShowSimpleAlert(Global.getText("UI_Stage_21"));
            return;
        }

        Item item = new Item();
        item._iNo = _boxNo;
        // The new item's _idx is its position in the list.
        item._idx = UserItemData._myItemBoxList.Count;
        item._newIcon = true;
        UserItemData._myItemBoxList.Add(item);
        UserItemData.SaveData();

        UserStageData._starReward.Add(_idx + _diff);
        UserStageData.SaveData();

        GameSceneClass._gUiRoot.ShowSimpleAlert(string.Format(Global.getText("UI_Stage_23"), TextLoader.GetLocalizedText(eLocalTextType.ITEM, _boxNo)));

        if (GameSceneClass._gUIItemBoxBoard != null)
            GameSceneClass._gUIItemBoxBoard.ResetBox();

        // The map is rebuilt before the caller's callback runs and the popup closes.
        GameSceneClass._gUIMap.Init();

        if (_onGet != null)
            _onGet();

        OnClose();
    }
}
