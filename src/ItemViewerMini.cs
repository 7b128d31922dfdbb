using UnityEngine;

/// <summary>
/// Small reward icon with one caption below it: an item with its count, an amount of gold or
/// diamonds, or a title's name.
/// </summary>
public class ItemViewerMini : MonoBehaviour
{
	public UISprite spr_icon;
	public UILabel lbl_value;
	public TierEdge tierEdge;

	// Gold uses the third exchange icon, as the treasure rewards do.
	const string goldIcon = "icon_exchange_3";
	const string diamondIcon = "icon_diamond";
	const string titleIcon = "icon_title";
	// Tiers above 5 draw the frame in the cash colour.
	const int cashTier = 6;
	const string countPrefix = "x";

	/// <summary>
	/// Hides the icon, caption and frame, so an unused slot shows nothing.
	/// </summary>
	public void Clear()
	{
		spr_icon.spriteName = string.Empty;
		spr_icon.alpha = 0f;
		lbl_value.text = string.Empty;
		tierEdge.BlankEdge();
	}

	/// <summary>
	/// With isGold the id is ignored (callers pass 0 or -1) and the amount shows as gold;
	/// otherwise the amount is the item's count, which is left out when it is 0.
	/// </summary>
	public void Map(int itemId, bool isGold, long amount)
	{
		if (isGold)
		{
			SetIcon(goldIcon);
			lbl_value.text = amount.ToString("n0");
			tierEdge.SetTierEdge(cashTier);
			return;
		}

		MapItem(itemId, amount, amount > 0);
	}

	public void Map(int itemId, int qty)
	{
		MapItem(itemId, qty, qty > 0);
	}

	public void Map_Diamond(long amount)
	{
		SetIcon(diamondIcon);
		lbl_value.text = amount.ToString("n0");
		tierEdge.SetTierEdge(cashTier);
	}

	/// <summary>
	/// Like Map(itemId, qty), but the caller decides whether the count is shown.
	/// </summary>
	public void Map_Qty(int itemId, int qty, bool showQty)
	{
		MapItem(itemId, qty, showQty);
	}

	/// <summary>
	/// A title has no art of its own, so the title icon carries its name as the caption.
	/// </summary>
	public void Map_Title(int titleId)
	{
		SetIcon(titleIcon);
		lbl_value.text = Singleton<CSVDataManager>.instance.GetTitle(titleId);
		tierEdge.BlankEdge();
	}

	/// <summary>
	/// An id missing from the item table clears the slot instead of keeping the previous item.
	/// </summary>
	private void MapItem(int itemId, long qty, bool showQty)
	{
		itemTable.Row info = Singleton<CSVDataManager>.instance.GetItemInfo(itemId);
		if (info == null)
		{
			Clear();
			return;
		}

		SetIcon(info.icon);
		lbl_value.text = showQty ? countPrefix + qty.ToString("n0") : string.Empty;
		tierEdge.SetTierEdge(info.tier);
	}

	private void SetIcon(string spriteName)
	{
		spr_icon.spriteName = spriteName;
		spr_icon.alpha = 1f;
	}
}
