/*
 * Holds the item cells that make up one row of an inventory grid.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIItemRow : MonoBehaviour
{
	public UIItemCell[] _slotList;
}
