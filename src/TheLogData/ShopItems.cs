/*
 * Generates and persists the shop's six-item stock. Items are drawn by weighted random choice from
 * the item table, saved through ES2 and reloaded later. A one-hour refresh window is measured from
 * last_update_time.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TheLogData
{
	public class ShopItems
	{
		public List<ShopItem> itemList = new List<ShopItem>();

		public SecureVariable.SecureVar<long> last_update_time = new SecureVariable.SecureVar<long>();

		public int refreshCount;

		public ShopItems()
		{

		}

		public void PopulateItems()
		{
			itemList.Clear();

			List<itemTable.Row> iteminfos = Singleton<CSVDataManager>.instance.GetItemInfoList();

			List<float> distribution = new List<float>();
			for( int i = 0; i < iteminfos.Count; i++ )
			{
				distribution.Add( ( float )iteminfos[i].rate );
			}

			// The drawn item's weight is set to 0 for later draws. Quantity runs from 1 to
			// max_stock because the int overload of Random.Range excludes its upper bound.
			for( int i = 0; i < 6; i++ )
			{
				ShopItem item = new ShopItem();
				int rindex = GetRandomNumber( distribution );
			
				item.item_id = iteminfos[rindex].id;
				item.item_quantity = Random.Range( 1, iteminfos[rindex].max_stock + 1 );
			
				itemList.Add( item );


				distribution[rindex] = 0;
			}

			SaveData( "lsdata?tag=shop&encrypt=true&password=SAVE_PASSWORD_PLACEHOLDER" );
		}

		public System.TimeSpan CheckUpdateCycle()
		{
			// last_update_time holds DateTime ticks. The result is the time left in the hour,
			// negative once overdue, so 40 minutes after an update gives 20 minutes.
			System.TimeSpan gap = new System.TimeSpan( System.DateTime.UtcNow.Ticks - last_update_time.Value );
			System.TimeSpan cycle = System.TimeSpan.FromHours( 1 );
			
			return ( cycle - gap );
		}

		int GetRandomNumber( List<float> list )
		{
			return RandomFromDistribution.RandomChoiceFollowingDistribution( list );
		}

		public void SaveData( string tag )
		{
			ES2.Save( itemList, tag );
		}

		public void LoadShopDatas( string tag )
		{
			// A missing or empty save regenerates the stock, and PopulateItems saves it.
			if( ES2.Exists( tag ) )
			{
				this.itemList = ES2.LoadList<ShopItem>( tag );
			}

			if( this.itemList.Count == 0 )
			{
				PopulateItems();
			}
		}

	}

}
