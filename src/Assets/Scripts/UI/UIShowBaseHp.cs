/*
 * Shows the castle's current HP as a clamped, abbreviated number and as a slider fraction of max
 * HP, refreshed each frame while GameSceneClass._gMGGame is set.
 */
using UnityEngine;
using UnityEngine.UI;
using TapDAQNetwork;

using System.Text;

public class UIShowBaseHp : MonoBehaviour 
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

	/// <summary>
	/// Resetting _prevBpInt to 0 makes the next Update rewrite the label unless the floored HP is
	/// also 0.
	/// </summary>
	void OnEnable()
    {			
		_prevBpInt = 0;
		_curBpInt = Mathf.FloorToInt ( GamePlayData._castleCurHp );
		_bpSlider.value = (GamePlayData._castleCurHp / GamePlayData._castleMaxHp);        
    }

    void Update() 
	{
        if ( GameSceneClass._gMGGame == null )
			return;

		// The label is rewritten only when the floored HP changes, and negative HP shows as 0. The
		// slider uses the raw ratio each frame; for example, 250 of 1000 gives 0.25.
		_curBpInt = Mathf.FloorToInt (GamePlayData._castleCurHp);
		if (_prevBpInt != _curBpInt) 
		{            
			_mySb.Remove (0, _mySb.Length);
			_mySb.AppendFormat ("{0}", _curBpInt < 0 ? 0 : _curBpInt);

			_bpText.text = Util.GetNumberByKMBT(_curBpInt < 0 ? 0 : _curBpInt);
			_prevBpInt = _curBpInt;
		}

		_bpSlider.value = (GamePlayData._castleCurHp / GamePlayData._castleMaxHp);        
    }
}
