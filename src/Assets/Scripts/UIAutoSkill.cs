/*
 * Shows an offer to buy auto skill for ten waves. Init prices it from the current wave, drains a
 * slider over 3.5 seconds and then slides the panel away. OnClickBuy charges the gold, hides the
 * panel and turns auto skill on.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIAutoSkill : MonoBehaviour
{
    public Slider _slider;
    public Text _txtGold;
    public Text _txtTitle;
    public Text _txtDesc;
    public Button _btnBuy;
    public Transform _transform;

    const int AUTOSKILL_WAVE_CNT = 10;
    void Awake()
    {
        _transform = transform;
        _txtTitle.text = Global.getText("UI_AutoSkill_Title");
        _txtDesc.text = string.Format(Global.getText("UI_AutoSkill_Desc"), AUTOSKILL_WAVE_CNT);
        _btnBuy.onClick.AddListener(() => OnClickBuy());
    }


    public void Init()
    {
        DOTween.Kill("AutoSkillSlider");
        // The price grows linearly with the wave index; for example, GoldFirst 100, GoldIncrease
        // 10, wave 5 and a multiplier of 2 give (100 + 50) × 2 = 300.
        double Lgold = ((DBLoader.rewardDts[0].GoldFirst + UserData._myWaveData.idx * DBLoader.rewardDts[0].GoldIncrease) * DBLoader.extraValDts[0].AutoSkillGold);
        if (UserData._myRealGold < Lgold)
            _txtGold.color = Color.red;
        else
            _txtGold.color = Color.white;
        _txtGold.text = string.Format("{0}/{1}", Util.GetNumberByKMBT(UserData._myRealGold), Util.GetNumberByKMBT(Lgold));

        _slider.value = 1f;

        _transform.DOLocalMoveY(-371f, 0.5f);

        // Tagged with an id so that a repeated Init or a purchase can kill the tween before the
        // timeout hides the panel.
        DOTween.To(() => _slider.value, x => _slider.value = x, 0, 3.5f * Time.timeScale).SetId("AutoSkillSlider").SetEase(Ease.Linear).OnComplete(() => {
            _transform.DOLocalMoveY(-546f, 0.5f);
        });
    }

    public void OnClickBuy()
    {
        double Lgold = ((DBLoader.rewardDts[0].GoldFirst + UserData._myWaveData.idx * DBLoader.rewardDts[0].GoldIncrease) * DBLoader.extraValDts[0].AutoSkillGold);

        // With too little gold nothing changes, and the countdown keeps running.
        if (UserData._myRealGold < Lgold)
            return;
        GameSceneClass._gUiCurrency.UpdateGold(-Lgold, true);
        DOTween.Kill("AutoSkillSlider");

        _transform.DOLocalMoveY(-546f, 0.5f);
        UserData.SetAutoSkill(AUTOSKILL_WAVE_CNT);
        GameSceneClass._gGameUiRoot._uiEtcAutoSkill.ToggleAutoSkill();
        GameSceneClass._gGameUiRoot._txtAutoSkill.text = string.Format("<size=17>WAVE{0}</size>", UserData._autoSkillCnt);


    }
}
