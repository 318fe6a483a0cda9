/*
 * Handles the pause menu by button name. Resume restores the game state. Restart and main menu
 * both restore the state, lower the auto-balance play count with a floor of 0, and load the Lobby
 * scene behind a loading screen, so the two buttons behave the same. Each handled press plays a
 * click sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIShowPause : MonoBehaviour
{
    public Button[] _myButtons;

    private void Awake()
    {
        if (_myButtons != null)
            for (var i = 0; i < _myButtons.Length; i++)
            {
                // Each closure needs its own captured button; the shared loop index would be wrong
                // by click time.
                var btnObj = _myButtons[i].gameObject;
                _myButtons[i].GetComponent<Button>().onClick.RemoveAllListeners();
                _myButtons[i].GetComponent<Button>().onClick.AddListener(() => { btnClick(btnObj); });
            }
    }

    private void btnClick(GameObject inGo)
    {
        for (var i = 0; i < _myButtons.Length; i++)
            if (inGo == _myButtons[i].gameObject)
            {
                if (inGo.name.Equals("ResumeButton"))
                {
                    GameSceneClass._gTopBarUiRoot.setGameStatus();
                    MGSound._instance.playEff("fx_click_02");
                }
                else if (inGo.name.Equals("RestartButton")
                         || inGo.name.Equals("MainMenuButton"))
                {
                    GameSceneClass._gTopBarUiRoot.setGameStatus();

                    UserData._myAutoBalData.playCount--;
                    // Clamps the count so a quit at zero never leaves it negative.
                    if (UserData._myAutoBalData.playCount <= 0)
                        UserData._myAutoBalData.playCount = 0;

                    MGScene.instance.changeSceneWithLoading(eSceneName.Lobby);
                    MGSound._instance.playEff("fx_click_02");
                }
            }
    }
}
