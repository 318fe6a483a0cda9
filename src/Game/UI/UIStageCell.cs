using UnityEngine;
using UnityEngine.UI;

// One level ball of the stage map (UIMap._cellList); _idx is the stage index set by UIMap for the shown difficulty
public class UIStageCell : MonoBehaviour
{
    public int _idx;
    public Text _txtStage;
    public GameObject _goLock;
    public GameObject _goClear;
    public GameObject _goNow;

    public StageData _stageData;

    bool _isFirst;
    bool _open;

    public void SetData(bool isFirst)
    {
        _isFirst = isFirst;
        _stageData = UserStageData.GetStageData(_idx);
        _txtStage.text = string.Format("{0}", (_idx - 1) % 50 + 1);
    }

    // A ball is open when it is the first of its map or the stage before it is cleared
    public void Init()
    {
        _open = _isFirst || UserStageData.GetStageData(_idx - 1)._clear;

        _goLock.SetActive(!_open);
        _goClear.SetActive(_stageData._clear);
        _goNow.SetActive(_open && !_stageData._clear);
    }

    public void OnClickLevelBall()
    {
        GameSceneClass._gUIMap.OnClickSound();

        if (!_open)
        {
            GameSceneClass._gUiRoot.ShowSimpleAlert(Global.getText("UI_Stage_36"));
            return;
        }

        GameSceneClass._gUIMap._stageDetail.Init(_stageData);
    }
}
