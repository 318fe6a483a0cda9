/*
 * Keeps the open popups in a list, newest last. PushLayer moves a popup to the top, removing any
 * earlier entry so it is never listed twice, and PopLayer drops it. TopLayerClose does nothing
 * while loading, prunes destroyed or hidden popups and closes the top one if it allows the Back
 * key. With no popup open, it toggles the quit popup: it pauses a running battle while the popup
 * shows and resumes only a pause it made itself.
 */
using System.Collections.Generic;
using UnityEngine;

// Stack of the open popups; the Back key closes the top one, or asks to quit when none is open.
public class MGLayer : MGSingleton<MGLayer>
{

    List<UIPopup> _layerList = new List<UIPopup>();
    /// <summary>
    /// Set only when opening the quit popup paused the battle, so closing it never resumes a pause
    /// made elsewhere.
    /// </summary>
    bool _bQuitPaused;

    public void generate()
    {
        _layerList.Clear();
    }

    public void PushLayer(UIPopup popup)
    {
        _layerList.Remove(popup);
        _layerList.Add(popup);
    }

    public void PopLayer(UIPopup popup)
    {
        _layerList.Remove(popup);
    }

    public void TopLayerClose()
    {
        if (Global._gameStat == eGameStatus.Lodding)
        {
            return;
        }

        // popups of an unloaded scene are gone
        _layerList.RemoveAll(popup => popup == null || !popup.gameObject.activeInHierarchy);

        if (_layerList.Count > 0)
        {
            UIPopup top = _layerList[_layerList.Count - 1];
            if (top._backKey)
            {
                top.OnClose();
            }
            // A top popup without _backKey takes the Back key without closing, and the quit popup
            // is not shown.
            return;
        }

        if (GameSceneClass._gUiRoot == null || GameSceneClass._gUiRoot.quitPopupObj == null)
        {
            return;
        }

        GameObject quitObj = GameSceneClass._gUiRoot.quitPopupObj;
        if (quitObj.activeSelf)
        {
            quitObj.SetActive(false);
            if (_bQuitPaused && Global._gameStat == eGameStatus.Paused)
            {
                Global._gameStat = eGameStatus.Playing;
                Time.timeScale = 1f;
            }
            _bQuitPaused = false;
        }
        else
        {
            // the battle waits behind the quit question
            _bQuitPaused = Global._nowGameMode == eNowGameMode.BattleGround && Global._gameStat == eGameStatus.Playing;
            if (_bQuitPaused)
            {
                Global._gameStat = eGameStatus.Paused;
                Time.timeScale = 0f;
            }
            quitObj.SetActive(true);
        }
    }
}
