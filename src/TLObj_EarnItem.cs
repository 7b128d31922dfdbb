/*
 * Timeline entry that shows an earned item's icon, tier edge and quantity label. It hides itself
 * when the item id has no table row.
 */
using UnityEngine;

public class TLObj_EarnItem : TimelineObject
{
	public UISprite spr_item;

	public UILabel lbl_itemqty;

	public TierEdge tier;

	/// <summary>
	/// Collapses the X axis instead of the base class's Y axis, so a hidden item keeps its height
	/// but has no width.
	/// </summary>
	public override void Hide()
	{
		base.Widget.transform.localScale = new Vector3(0f, 1f, 1f);
	}

	private void SetTier(int num)
	{
		if (this.tier != null)
		{
			this.tier.SetTierEdge(num);
		}
	}

	private void SetQty(int qty)
	{
		if (this.lbl_itemqty != null)
		{
			// For example, a qty of 3 shows as "x3".
			this.lbl_itemqty.text = string.Format("{0}{1}", "x", qty);
		}
	}

	public void SetItem(int id, int qty)
	{
		itemTable.Row itemInfo = Singleton<CSVDataManager>.instance.GetItemInfo(id);
		if (itemInfo != null)
		{
			Show();
			this.spr_item.spriteName = itemInfo.icon;
			SetTier(itemInfo.tier);
			SetQty(qty);
		}
		else
		{
			Hide();
		}
	}

	/// <summary>
	/// Used for a raw sprite with no table row, so the tier edge is blanked. This overload does not
	/// change the quantity label.
	/// </summary>
	public void SetItem(string img)
	{
		Show();
		this.spr_item.spriteName = img;
		this.tier.BlankEdge();
	}
}
