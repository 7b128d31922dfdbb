/*
 * Wraps the latest PurchaseItemList from SetInfoData, summing buyCount over all items and finding
 * an item by sku; Find returns null when none matches.
 */
using Log_ProtoBuf_Data;

namespace TheLogData
{
	public class PurchaseInfo
	{
		private PurchaseItemList infodata = new PurchaseItemList();

		public PurchaseInfo()
		{
		}

		public void SetInfoData( PurchaseItemList data )
		{
			infodata = data;
		}

		public int GetTotalBuyCount()
		{
			int rcnt = 0;
			foreach( var itr in infodata.items )
			{
				rcnt += itr.buyCount;
			}

			return rcnt;
		}

		public PurchaseItem GetPurchaseInfo( string sku )
		{
			return infodata.items.Find( x => x.id == sku );
		}

	}
}
