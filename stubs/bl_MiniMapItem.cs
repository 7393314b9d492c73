// Stand-in for the minimap asset's map item: it only records that the item's map icon is hidden.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
	public bool Hidden;

	public void HideItem () { Hidden = true; }
}
