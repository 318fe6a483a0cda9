/*
 * Shows one talent's "level/max" count and completion marks. A talent not of type BASE stays
 * locked and grayed until the talent at the previous index is maxed, so such talents open as a
 * chain in data order.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

public class UITalentsCell : MonoBehaviour
{
	public Text				_txtUpgradeCnt;
	public GameObject		_goLock;
	public GameObject		_goComplete;
	public GameObject		_goLine;
	public Button			_btnIcon;
	public int				_idx;

	//초기화
	private void Awake()
	{
		_btnIcon = GetComponent<Button>();
		_goComplete.SetActive(false);
	}

	public void UpdateCell(int idx)
	{
		GDETalentsData talData = DBLoader.GetTalentsData(idx);
		_idx = idx;

		int talents_lv = UserData.GetTalentsUpgrade(talData.IndexName);
		int max = DBLoader.GetTalentsData(idx).MaxCnt;
		_txtUpgradeCnt.text = string.Format("{0}/{1}", talents_lv, max);
		
		_goComplete.SetActive(talents_lv >= max);
		

		if(_goLine != null)
		{
			_goLine.SetActive(talents_lv >= max);
		}

		//기본 카드에 속하지 않을 때
		if(talData.Type != "BASE")
		{
			// Cell 4 stays locked while talent 3 is below its MaxCnt.
			GDETalentsData fineTalData = DBLoader.GetTalentsData(idx - 1);
			int prelv = UserData.GetTalentsUpgrade(fineTalData.IndexName);

			//해금
			if(prelv >= fineTalData.MaxCnt)
			{
				_goLock.SetActive(false);
				GetComponent<Image>().material = null;
			}
			//잠금
			else
			{
				_goLock.SetActive(true);
				GetComponent<Image>().material = MGRes.instance.GetGrayMaterial();
			}
		}
	}

}
