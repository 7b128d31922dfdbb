/*
 * Tracks the user's hero trades as Client_Trade records and passes the whole list to the
 * onModifyData delegate after each add or removal. SetTradeData replaces every record from the
 * server's Trade messages and resolves each hero id to its Hero object.
 */
using UnityEngine;
using System.Linq;
using SecureVariable;
using System.Collections.Generic;

namespace TheLogData
{
	public class Client_Trade
	{
		public int id;
		public List<Hero> herolist = new List<Hero>();
		public List<int> heroidlist = new List<int>();
		public int resultHeroID;
		public List<SecureVar<float>> rates = new List<SecureVar<float>>();
		public SecureVar<long> finishtime = new SecureVar<long>();
		public SecureVar<long> cost = new SecureVar<long>();
		public long lastReqTime;
	}

	public class Client_TradeList
	{
		public delegate void OnModifyData(List<Client_Trade> data);
		public OnModifyData onModifyData;

		public List<Client_Trade> tradeList = new List<Client_Trade>();
		
		public void RemoveTrade(int index)
		{
			// RemoveAt throws ArgumentOutOfRangeException for an index outside the list.
			// RemoveTradeID, by contrast, just returns on an unknown id.
			tradeList.RemoveAt(index);

			if(onModifyData != null)
			{
				onModifyData(tradeList);
			}
		}
		
		public void RemoveTradeID(int id)
		{
			var trade = GetTradeData( id );
			if( null == trade )
				return ;

			tradeList.Remove( trade );
			if(onModifyData != null)
			{
				onModifyData(tradeList);
			}
		}
		
		public void AddTrade(Client_Trade trade)
		{
			tradeList.Add(trade);

			if(onModifyData != null)
			{
				onModifyData(tradeList);
			}
		}
		/// <summary>
		/// Replaces the whole list. onModifyData fires once per trade added, or once if the new list is empty.
		/// </summary>
		public void SetTradeData(List<Log_ProtoBuf_Data.Trade> datas)
		{
			tradeList.Clear();
			foreach(Log_ProtoBuf_Data.Trade data in datas)
			{
				Client_Trade trade = new Client_Trade();
				trade.id = data.id;
				trade.resultHeroID = data.hero;
				// heroidlist refers to the message's own list. herolist holds one Hero per id, in
				// the same order.
				trade.heroidlist = data.trade;
				foreach(var id in data.trade)
				{
					trade.herolist.Add(Singleton<TheLog_DataManager>.instance.GetHeroData(id));
				}
				// tradeAt is converted by QualalinLibrary.JavaToCSharpUTC and stored as DateTime
				// ticks.
				trade.finishtime.Value = QualalinLibrary.JavaToCSharpUTC(data.tradeAt).Ticks;

				AddTrade(trade);
			}

			if(tradeList.Count == 0 && onModifyData != null)
			{
				onModifyData(tradeList);
			}
		}
		public Client_Trade GetTradeData(int id)
		{
			// Returns the first trade with that id, or null if none matches.
			return tradeList.Where(m => m.id == id).FirstOrDefault();
		}
	}
}
