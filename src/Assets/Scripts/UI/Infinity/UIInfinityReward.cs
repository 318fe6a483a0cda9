/*
 * Shows the next wave reward box and lets the player claim it. Init reads the reward row for
 * UserStageData._ifReward and grays the button while the target wave is above _ifBsetIdx. OnClick
 * repeats that check except on a TEST build, adds the boxes, saves and calls Init to show the next
 * reward.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DG.Tweening;

public class UIInfinityReward : MonoBehaviour
{
    public Image _imgBox;
    public Text _txtNextWave;
    public Text _txtBoxCnt;

    public GDEInfinityRewardData _gdeData;

    public Button _btn;


    private void OnEnable()
    {
        Init();
    }


    public void Init()
    {
        _gdeData = DBLoader.GetInfinityRewardData(UserStageData._ifReward);


        // Past the last table row the counter itself is the target wave, so the label shows it
        // instead of the row's NeedWave.
        if (UserStageData._ifReward > DBLoader.infinityReward[DBLoader.infinityReward.Count - 1].NeedWave)
        {
            _txtNextWave.text = string.Format(Global.getText("UI_Stage_12"), UserStageData._ifReward);
        }
        else
        {
            _txtNextWave.text = string.Format(Global.getText("UI_Stage_12"), _gdeData.NeedWave);
        }

        _imgBox.sprite = MGRes.instance.GetItemSprite(_gdeData.BoxNo);
        _txtBoxCnt.text = string.Format("x{0}", _gdeData.BoxCnt);

        // A counter of 0 means nothing has been claimed yet, so the first row's wave is the
        // target.
        int NextReward = UserStageData._ifReward == 0 ? DBLoader.infinityReward[0].NeedWave : UserStageData._ifReward;

        if (NextReward > UserStageData._ifBsetIdx)
        {
            _btn.image.sprite = MGRes.instance._grayBtn1;
        }
        else
        {
            _btn.image.sprite = MGRes.instance._btn1Orange;
        }
    }

    public void OnClick()
    {
        if (DBLoader.gameVersionDts[0].BuildType.Equals("TEST")) { }
        else
        {
            int NextReward = UserStageData._ifReward == 0 ? DBLoader.infinityReward[0].NeedWave : UserStageData._ifReward;

            if (NextReward > UserStageData._ifBsetIdx)
            {
                return;
            }
        }
        


        // The check uses >=, so landing exactly on capacity is refused: 48 boxes plus 3 against a
        // cap of 50 shows the alert and claims nothing.
        if (UserItemData._myItemBoxList.Count + _gdeData.BoxCnt >= Util.GetBoxStorageCnt())
        {
            GameSceneClass._gUiRoot.ShowSimpleAlert(Global.getText("UI_Stage_21"));
            return;
        }

        // On the final row the target grows in steps of 50, e.g. 300 becomes 350; on any other row
        // the counter jumps to that row's wave.
        if(_gdeData.NeedWave == DBLoader.infinityReward[DBLoader.infinityReward.Count - 1].NeedWave)
        {
            UserStageData._ifReward += 50;
        }
        else
        {
            UserStageData._ifReward = _gdeData.NeedWave;
        }

        int tmpBoxIdx = _gdeData.BoxNo;

        for (int i = 0; i < _gdeData.BoxCnt; i++)
        {
            Item tmpItem = new Item();
            Item item = new Item();
            item._iNo = tmpBoxIdx;
            // Each new box takes the list count before it is added, so indexes carry on from the
            // existing entries.
            item._idx = UserItemData._myItemBoxList.Count;
            item._newIcon = true;
            UserItemData._myItemBoxList.Add(item);
        }

        GameSceneClass._gUiRoot.ShowSimpleAlert(string.Format(Global.getText("UI_Stage_23"), TextLoader.GetLocalizedText(eLocalTextType.ITEM, tmpBoxIdx)));

        if (GameSceneClass._gUIItemBoxBoard != null)
            GameSceneClass._gUIItemBoxBoard.ResetBox();

        UserStageData.SaveData();
        Init();
    }
}
