/*
 * Plays a tower-build animation with a sound whenever the popup is enabled and closes itself when
 * the animation ends. updateTowerBuildPopup sets the localized title, the tower name and its Spine
 * skeleton from the tower enum. Closing returns to the tower tab, and at wave 3 it starts the
 * tower level-up tutorial.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIPopupTowerBuild : UIPopup
{
    private Animator _Ani;

    public Text _towerTitleText;
    public Text _towerNameText;

    public Spine.Unity.SkeletonGraphic _sg;

    private StringBuilder _mySb;

    public override void Awake()
    {
        base.Awake();
        _mySb = new StringBuilder();
        _Ani = gameObject.GetComponent<Animator>();
    }

    public override void OnEnable()
    {
        base.OnEnable();

        MGSound._instance.playEff("effect_tower_build", 1f, false);

        _Ani.SetTrigger("TowerBuildOn");
        // Closing is driven by the animation: the callback runs OnClose once the triggered
        // animation finishes.
        Util.CallFuncAfterChangedAnimEnd(this, _Ani, () =>
        {
            OnClose();
        });
    }

    public override void OnCloseFunc()
    {
        GameSceneClass._gLobbyUiRoot.towerTabTglOn();
        GameSceneClass._gTopBarUiRoot.transform.SetAsLastSibling();

        // The tutorial fires only when the current wave index is exactly 3.
        if (UserData._myWaveData.idx == 3)
            GameSceneClass._gLobbyUiRoot._notifyPopupObj.setTutorialData(eTutorialKind.TowerLvup);
    }

    public void updateTowerBuildPopup(ePrefabs eTowerKind)
    {
        _towerTitleText.text = Global.getText("UI_Tower_Gatcha_Popup_Title");

        // The builder is cleared first so the key holds only this tower, for example
        // "UI_Tower_Name_" followed by the enum name.
        _mySb.Remove(0, _mySb.Length);
        _mySb.AppendFormat("UI_Tower_Name_{0}", eTowerKind.ToString());

        _towerNameText.text = Global.getText(_mySb.ToString());

        // The skeleton asset is looked up by the same enum name, and Initialize(true) rebuilds the
        // graphic so the new asset plays its looping Idle animation.
        _sg.skeletonDataAsset = Global._SSdDic[eTowerKind.ToString()];
        _sg.startingAnimation = "Idle";
        _sg.startingLoop = true;
        _sg.Initialize(true);
        

    }
}
