using UnityEngine;
using UnityEngine.UI;

using System;

public class UIHeroBtnEx : MonoBehaviour {
	public GameObject _wpObj;					// 선택시 상승 오브젝트
	public Text _wpCostText;					// 소환 비용 텍스트
	public Image _wpIcon;						// 소환 비용 아이콘

	void Awake(){
	}

    // Use this for initialization
    void Start() {
        string getName = gameObject.name;
        float summonCostNum = 0;
        GameDataEditor.GDECharacterGrowthData _gdData;

        // 게임 데이터 받아옴
        if (Global._charGrowthDtDic.TryGetValue((ePrefabs)Enum.Parse(typeof(ePrefabs), getName), out _gdData))
        {
            summonCostNum = _gdData.SummonCost;
        }

        _wpCostText.text = summonCostNum.ToString();

        // Two-digit costs place the icon at x 0, single digits at x 14.
        if (summonCostNum > 9)
        {
            _wpIcon.transform.localPosition = new Vector3(0, -38f, 0);
        }
        else
        {
            _wpIcon.transform.localPosition = new Vector3(14f, -38f, 0);
        }
    }

    void OnEnable(){
	}

	void OnDisable(){
	}

	// Update is called once per frame
	void Update () {
	}
}
