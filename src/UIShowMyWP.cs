/*
 * Shows Team1's WP as a number and as a slider, with divider lines marking each whole point along
 * the gauge.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
// DB데이터와 관련된 내용을 다루기 위한 선언을 해준다.
using GameDataEditor;

public class UIShowMyWP : MonoBehaviour {

    public Text _myWPText;
    public Slider _mySlider;

    int _prevWPInt;
    int _curWPInt;

    System.Text.StringBuilder _mySb;

    public Transform _temp;
    public Transform[] _gageLine;


    void Awake()
    {
        _mySb = new System.Text.StringBuilder();
        Global._wpIconPos = _temp.position;

        float spacing = 400f / Environments._maxWP;
        for(int i = 0; i < _gageLine.Length; i ++)
        {
            if(i < Environments._maxWP - 1)
            {
                _gageLine[i].gameObject.SetActive(true);
                _gageLine[i].localPosition = new Vector2(spacing * (i+1), _gageLine[i].localPosition.y);
            }
        }
    }

    private void Start()
    {
        // Starting WP is 5% of the maximum per mana upgrade; for example, max 10 with 2 upgrades
        // starts at 1.
        GamePlayData._wpDic[eTeam.Team1] = Environments._maxWP * (UserTownData.GetManaHaveUpgradeCnt() * 0.05f);
    }

    void Update () {
        if (GameSceneClass._gMGGame == null)
            return;
        
        _curWPInt = Mathf.FloorToInt(GamePlayData._wpDic[eTeam.Team1]);
        
        // The text is rebuilt only when the floored WP changes, while the slider follows the exact
        // fraction every frame.
        if (_prevWPInt != _curWPInt)
        {
            _mySb.Remove(0, _mySb.Length);
            _mySb.AppendFormat("{0}", _curWPInt);
            _myWPText.text = _mySb.ToString();
            _prevWPInt = _curWPInt;
        }
        _mySlider.value = GamePlayData._wpDic[eTeam.Team1] / Environments._maxWP;
    }
}
