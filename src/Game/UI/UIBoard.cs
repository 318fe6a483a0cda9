using UnityEngine;

// Base of the lobby boards (towers, items, shop): UIRootLobby refreshes each board's texts through it.
public class UIBoard : MonoBehaviour
{
    public virtual void RefreshTextColor()
    {
    }
}
