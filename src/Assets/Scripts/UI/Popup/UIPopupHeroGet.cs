/*
 * Announces a newly joined hero. updateHeroGetPopup fills the title, name, looping Attack
 * animation, skill icon and skill description, each looked up by the hero enum's name. Enabling
 * plays a build sound, sends the sub UI behind its siblings and schedules a 5-second timer. When
 * the timer fires, it hides the popup, switches the lobby to the hero tab, refreshes hero button
 * text and starts the hero level-up tutorial notice.
 */
using System.Text;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class UIPopupHeroGet : MonoBehaviour
{
	private StringBuilder _mySb;

	public Text _heroTitleText;

	public Text _heroNameText;

	public SkeletonGraphic _sg;

	public Image _skillImg;

	public Text _skillText;

	public Text _skillDetailText;

	private void Awake()
	{
		this._mySb = new StringBuilder();
	}

	private void OnEnable()
	{
		MGSound._instance.playEff("effect_tower_build", 1f, false);
		if (MGScene.instance._subUiTs != null)
		{
			MGScene.instance._subUiTs.SetAsFirstSibling();
		}
		Util.CallFuncAfterTime(5f, delegate()
		{
			base.gameObject.SetActive(false);
			GameSceneClass._gLobbyUiRoot.heroTabTglOn();
			GameSceneClass._gLobbyUiRoot.refreshHeroBtnText();
			GameSceneClass._gLobbyUiRoot._notifyPopupObj.setTutorialData(eTutorialKind.HeroLvup);
		}, this);
	}

	public void updateHeroGetPopup(ePrefabs eHeroKind)
	{
		this._heroTitleText.text = Global.getText("UI_Hero_Join_Popup_Title");
		// The shared builder is emptied before each key is built, so a key never carries text from
		// the previous one.
		this._mySb.Remove(0, this._mySb.Length);
		this._mySb.AppendFormat("UI_Hero_Name_{0}", eHeroKind.ToString());
		this._heroNameText.text = Global.getText(this._mySb.ToString());
		this._sg.skeletonDataAsset = Global._SSdDic[eHeroKind.ToString()];
		this._sg.startingAnimation = "Attack";
		this._sg.startingLoop = true;
		this._sg.Initialize(true);
		this._skillImg.sprite = Global._sprDic[eHeroKind.ToString()];
		this._mySb.Remove(0, this._mySb.Length);
		this._mySb.AppendFormat("UI_Hero_Skill_Name_{0}", eHeroKind.ToString());
		this._skillText.text = Global.getText(this._mySb.ToString());
		this._mySb.Remove(0, this._mySb.Length);
		this._mySb.AppendFormat("UI_Hero_Skill_{0}", eHeroKind.ToString());
		GameDataEditor.GDESkillData skillData = DBLoader.GetSkillData(eHeroKind.ToString());
		// The localized skill text is a format string whose {0} receives the skill's Damage value
		// from the skill table.
		this._skillDetailText.text = string.Format(Global.getText(this._mySb.ToString()), skillData.Damage);
	}
}
