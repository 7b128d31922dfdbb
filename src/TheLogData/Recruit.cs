/*
 * Tracks recruit entries in a dictionary keyed by id and raises onUpdateRecruit after every add or
 * remove.
 */
using System.Collections.Generic;

namespace TheLogData
{
	public class Client_Recruit
	{
		public SecureVariable.SecureVar<long> finish_time = new SecureVariable.SecureVar<long>();
		public SecureVariable.SecureVar<int> recruit_id = new SecureVariable.SecureVar<int>();
		public List<int> heroesid = new List<int>();

		public long lastReqTime;
	}

	public class Client_RecruitList
	{
		public delegate void OnUpdateRecruit();

		public OnUpdateRecruit onUpdateRecruit;

		private Dictionary<int, Client_Recruit> dicRecruit = new Dictionary<int, Client_Recruit>();

		public Client_RecruitList()
		{
		}

		/// <summary>
		/// Returns the live dictionary, so changes made through it raise no onUpdateRecruit.
		/// </summary>
		public Dictionary<int, Client_Recruit> GetDictionay()
		{
			return dicRecruit;
		}

		public void AddRecruit( int id, Client_Recruit data )
		{
			// For a known id only finish_time and heroesid are taken from data; the stored entry
			// keeps its own recruit_id and lastReqTime.
			if( dicRecruit.ContainsKey( id ) )
			{
				dicRecruit[id].finish_time = data.finish_time;
				dicRecruit[id].heroesid = data.heroesid;
			}
			else
			{
				dicRecruit.Add( id, data );
			}

			if( onUpdateRecruit != null )
			{
				onUpdateRecruit();
			}
		}

		public void RemoveRecruit( int id )
		{
			// Removing an unknown id changes nothing but still raises onUpdateRecruit.
			dicRecruit.Remove( id );

			if( onUpdateRecruit != null )
			{
				onUpdateRecruit();
			}
		}

		public Client_Recruit GetRecruit( int id )
		{
			if( dicRecruit.ContainsKey( id ) )
				return dicRecruit[id];

			return null;
		}
	}
}
