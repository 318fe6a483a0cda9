/*
 * Shows the boss's current HP as a clamped, abbreviated number and as a slider fraction of its max
 * HP, refreshed each frame while GameSceneClass._gMGGame is set.
 */
using System.Collections.Generic;
using System.Text;

using UnityEngine;
using UnityEngine.UI;

using TapDAQNetwork;

public class UIShowBossHp : MonoBehaviour 
{
    public Text _bpText;
    public Slider _bpSlider;

    float _prevBpInt;
    float _curBpInt;

    StringBuilder _mySb;
	void Awake()
    {
		_mySb =  new StringBuilder ();
    }

	void OnEnable()
    {			
		// Resetting _prevBpInt to 0 makes the next Update rewrite the label unless the floored
		// boss HP is also 0.
		_prevBpInt = 0;
		_curBpInt = Mathf.FloorToInt( GamePlayData._bossCurHp );

		_bpSlider.value = (GamePlayData._bossCurHp / GamePlayData._bossMaxHp);
    }
	void Update () 
	{
		if ( GameSceneClass._gMGGame == null )
			return;
		// The label is rewritten only when the floored HP changes, and negative HP shows as 0. The
		// slider is set every frame from the raw current-to-max ratio.
		_curBpInt = Mathf.FloorToInt (GamePlayData._bossCurHp);
		if (_prevBpInt != _curBpInt)
		{            
			_mySb.Remove (0, _mySb.Length);
			_mySb.AppendFormat ("{0}", _curBpInt < 0 ? 0 : _curBpInt);
			_bpText.text = Util.GetNumberByKMBT(_curBpInt < 0 ? 0 : _curBpInt);
			_prevBpInt = _curBpInt;
		}

		_bpSlider.value = (GamePlayData._bossCurHp / GamePlayData._bossMaxHp);		
    }
}
