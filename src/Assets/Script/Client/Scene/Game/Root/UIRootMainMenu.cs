/*
 * Main menu root. Awake attaches a click handler to each assigned button and starts the lobby
 * music. A click on any of these buttons sets the wave index to 1 and moves to the Lobby scene
 * through the loading transition.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIRootMainMenu : MonoBehaviour
{
    public Button[] _myButtons;

    private UnityEngine.UI.Text btnText;
    private GameObject dummyObj;

    private void Awake()
    {
        if (_myButtons != null)
        {
            for (int i = 0; i < _myButtons.Length; i++)
            {
                if (_myButtons[i] != null)
                {
                    GameObject btnObj = _myButtons[i].gameObject;
                    // btnObj is declared inside the loop body, so each closure holds the button it
                    // was created for, not the last one in the array.
                    _myButtons[i].GetComponent<Button>().onClick.AddListener(() => { btnClick(btnObj); });
                }
            }
        }
        MGSound.instance.playBgm("BGM_Lobby");
    }

    private void btnClick(GameObject inGo)
    {
        for (int i = 0; i < _myButtons.Length; i++)
        {
            if (inGo == _myButtons[i].gameObject)
            {
                UserData._myWaveData.idx = 1;

                MGScene.instance.changeSceneWithLoading(eSceneName.Lobby);
            }
        }
    }
}
