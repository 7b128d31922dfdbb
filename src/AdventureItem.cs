/*
 * Shows one item slot. RefreshStatus takes the icon and tier from the item table and the held
 * count from the user's inventory, then enables the button only when HasItem(itemID, 1) passes. A
 * click calls the OnClick handler the owner assigned, which AdventureMode wires to its item-use
 * request.
 */
using UnityEngine;

//--------------------------------------------------------------------------------

public class AdventureItem : MonoBehaviour
{
	//--------------------------------------------------------------------------------
	// attributes;

	public UIButton uibutton;
	public int itemID;
	public TierEdge tier;
	public UISprite icon;
	public UILabel lab_count;
	public OnClick	onClick;


	//--------------------------------------------------------------------------------

	public delegate void OnClick( AdventureItem item );

	//--------------------------------------------------------------------------------

	public void RefreshStatus()
	{
		itemTable.Row t = Singleton< CSVDataManager >.instance.GetItemInfo( itemID );
		// With no table row, the icon and tier keep whatever they showed before, but the count and
		// button state are still updated.
		if( t != null )
		{
			icon.spriteName = t.icon;
			tier.SetTierEdge( t.tier );
		}

		if( Singleton< TheLog_DataManager >.instance.Data_UserInfo.items.ContainsKey( itemID ) )
		{
			// N0 groups digits and drops decimals, so 12345 reads 12,345 under an English culture.
			lab_count.text = Singleton< TheLog_DataManager >.instance.Data_UserInfo.items[ itemID ].ToString( "n0" );
		}
		else
		{
			lab_count.text = "0";
		}

		if( Singleton< TheLog_DataManager >.instance.Data_UserInfo.HasItem( itemID, 1 ) )
			Enable();
		else
			Disable();
	}

	//--------------------------------------------------------------------------------

	public void Enable()
	{
		uibutton.isEnabled = true;
		// Full alpha marks the slot as usable, and Disable dims it to half.
		icon.alpha = 1.0f;
	}

	//--------------------------------------------------------------------------------

	public void Disable()
	{
		uibutton.isEnabled = false;
		icon.alpha = 0.5f;
	}

	//--------------------------------------------------------------------------------

	public void OnBtnClick()
	{
		// No handler exists until the owner assigns one, so a click before then does nothing.
		if( onClick != null )
			onClick( this );
	}
}
