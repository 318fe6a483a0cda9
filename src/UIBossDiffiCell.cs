/*
 * Fills one row of the difficulty chooser from a champion wave record and, when the row is
 * clicked, writes that difficulty into the shared boss popup. It reads the popup's _clear counts
 * and _selectDiffi, so the popup must have run ClearList before Init is called.
 */
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

public class UIBossDiffiCell : MonoBehaviour
{
    public Text _txtDiff;
    public Text _txtLv;
    public Text[] _txtBoxName;
    public Image[] _imgBoxList;
    public GDEChampWaveData _gdeData;

    public GameObject _outLine;
    public GameObject _lockObj;

    public void Init(GDEChampWaveData gdeData)
    {
        _gdeData = gdeData;
        _txtDiff.text = Global.getText(string.Format("UI_Difficulty_{0}", _gdeData.Difficulty));
        _txtLv.text = string.Format("LV {0}", _gdeData.MonLv);

        // Slot i is shown only while i < DropBoxList.Count; with two boxes and three slots, slot 2
        // is hidden and skipped.
        for (int i = 0; i < _imgBoxList.Length; i++)
        {
            _imgBoxList[i].gameObject.SetActive(_gdeData.DropBoxList.Count - 1 >= i);
            _txtBoxName[i].gameObject.SetActive(_gdeData.DropBoxList.Count - 1 >= i);
            if (_gdeData.DropBoxList.Count - 1 < i)
                continue;

            _imgBoxList[i].sprite = MGRes.instance.GetItemSprite((eITEM)_gdeData.DropBoxList[i]);
            _imgBoxList[i].SetNativeSize();
            _txtBoxName[i].text = TextLoader.GetLocalizedText(eLocalTextType.ITEM, (int)_gdeData.DropBoxList[i]);
        }

        if (_gdeData != null)
        {
            _outLine.SetActive(_gdeData.Difficulty == GameSceneClass._gUIBossPopup._selectDiffi.ToString());
        }
        if (gdeData.Difficulty == "NORMAL")
        {
            _lockObj.SetActive(false);
        }
        else
        {
            eDifficulty difficulty = (eDifficulty)System.Enum.Parse(typeof(eDifficulty), _gdeData.Difficulty);
            // _clear[d] counts clears at difficulty value d, so this tests the difficulty one
            // below; fewer than 5 clears there keeps the row locked.
            _lockObj.SetActive(GameSceneClass._gUIBossPopup._clear[(int)difficulty - 1] < 5);
        }
    }

    public void OnClickCell()
    {
        if (_lockObj.activeSelf)
            return;

        GameSceneClass._gUIBossPopup._selectDiffi = 
            (eDifficulty)System.Enum.Parse(typeof(eDifficulty), _gdeData.Difficulty);
        // Stage 1 can always be selected after a difficulty change, because ClearList marks battle
        // image 0 white for any clear count, including zero.
        GameSceneClass._gUIBossPopup.OnClickBall(1);
        GameSceneClass._gUIBossPopup._uiDiff.OnClose();
    }
}
