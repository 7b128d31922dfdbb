using UnityEngine;

/// <summary>
/// One entry of an item list: the item's icon, name and tier frame, read from the item table.
/// </summary>
public class ItemViewer : MonoBehaviour
{
	public UISprite spr_icon;
	public UILabel lbl_name;
	public TierEdge tierEdge;

	/// <summary>
	/// An id missing from the item table leaves the entry blank rather than showing stale art.
	/// </summary>
	public void Map(int itemId)
	{
		itemTable.Row info = Singleton<CSVDataManager>.instance.GetItemInfo(itemId);
		if (info == null)
		{
			spr_icon.spriteName = string.Empty;
			spr_icon.alpha = 0f;
			lbl_name.text = string.Empty;
			tierEdge.BlankEdge();
			return;
		}

		spr_icon.spriteName = info.icon;
		spr_icon.alpha = 1f;
		lbl_name.text = info.name;
		tierEdge.SetTierEdge(info.tier);
	}
}
