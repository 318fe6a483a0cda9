/*
 * Refreshes the skin popup's lobby cells each time this object is enabled.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UISkinShop : MonoBehaviour
{
    public UISkinShopPopup _uiSkinPopup;

    void OnEnable()
    {
        _uiSkinPopup.SetLobbyCell();
    }
}
