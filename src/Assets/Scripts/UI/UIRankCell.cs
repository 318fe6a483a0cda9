/*
 * Fills one leaderboard row with rank, nickname and "WAVE n" text and hides its arrow; SelectCell
 * shows the arrow and tints all three labels light blue to mark that row.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRankCell : MonoBehaviour
{
	public Text _txtRank, _txtNick, _txtWave;
	public GameObject _goArrowIcon;

	public void MakeCell(int rank,string nick,int wave,int enhanceLv)
	{
		_txtRank.text = string.Format("{0}", rank);
		_txtNick.text = nick;
		_txtWave.text = string.Format("WAVE {0}", wave);
		_goArrowIcon.SetActive (false);
	}

	public void SelectCell()
	{
		_goArrowIcon.SetActive (true);
		Text[] texts = new Text[3] { _txtRank, _txtNick, _txtWave };
		for (int i = 0; i < 3; ++i) 
			texts [i].color = new Color  (50f/255f, 225f/255f, 1f, 1f);
	}

}
