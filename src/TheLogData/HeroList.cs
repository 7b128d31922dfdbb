/*
 * Keeps the player's heroes in HeroDic keyed by UID and raises onSettingHero after bulk or single
 * changes. A UserHero record with a known id updates that Hero in place through ConvertHeroData;
 * otherwise it becomes a new Hero. Removal refuses any hero assigned to a team.
 */
using System.Collections.Generic;
using Log_ProtoBuf_Data;

namespace TheLogData
{
	public class HeroList
	{
		public delegate void OnSettingHero();
		public OnSettingHero onSettingHero;

		public Dictionary<int, Hero> HeroDic = new Dictionary<int, Hero>(); // UID, 그리고 hero 데이터

		public HeroList()
		{
		}

		public void SetHeroes( List<UserHero> list )
		{
			// Full replace: heroes absent from list are dropped. A repeated id in list updates the
			// hero created from its earlier entry.
			HeroDic.Clear();

			foreach( var itr in list )
			{
				if( HeroDic.ContainsKey( itr.id ) )
				{
					HeroDic[itr.id].ConvertHeroData( itr );
				}
				else
				{
					var hero = new Hero( itr );
					HeroDic.Add( hero.UID.Value, hero );
				}
			}

			if( onSettingHero != null )
			{
				onSettingHero();
			}
		}

		/// <summary>
		/// Merges into the existing set without clearing it first.
		/// </summary>
		public void AddHeroes( UserHeroList list )
		{
			foreach( var itr in list.heroes )
			{
				if( HeroDic.ContainsKey( itr.id ) )
				{
					HeroDic[itr.id].ConvertHeroData( itr );
				}
				else
				{
					var hero = new Hero( itr );
					HeroDic.Add( hero.UID.Value, hero );
				}
			}

			if( onSettingHero != null )
			{
				onSettingHero();
			}
		}

		public void AddHero( UserHero data )
		{
			// Updating a known hero raises no onSettingHero. A new hero goes through the Hero
			// overload, which raises it, and then it is raised again here.
			if( HeroDic.ContainsKey( data.id ) )
			{
				HeroDic[data.id].ConvertHeroData( data );
			}
			else
			{
				AddHero( new Hero( data ) );

				if( onSettingHero != null )
				{
					onSettingHero();
				}
			}
		}

		public void AddHero( Hero data )
		{
			if( HeroDic.ContainsKey( data.UID.Value ) )
			{
				HeroDic[data.UID.Value] = data;
			}
			else
			{
				HeroDic.Add( data.UID.Value, data );
			}

			if( onSettingHero != null )
			{
				onSettingHero();
			}
		}

		public void RemoveHeroes( List<int> heroes )
		{
			foreach( var itr in heroes )
			{
				if( HeroDic.ContainsKey( itr ) )
				{
					// Heroes on a team (teamid other than -1) are skipped silently; onSettingHero
					// still runs once, even when nothing was removed.
					if( HeroDic[itr].teamid.Value != -1 )
						continue;

					HeroDic.Remove( itr );
				}
			}

			if( onSettingHero != null )
			{
				onSettingHero();
			}
		}

		/// <summary>
		/// Returns false for an unknown id or for a hero on a team; unlike IsRemovable, the lock
		/// flag is not checked.
		/// </summary>
		public bool RemoveHero( int id )
		{
			if( HeroDic.ContainsKey( id ) )
			{
				if( HeroDic[id].teamid.Value != -1 )
					return false;

				HeroDic.Remove( id );

				if( onSettingHero != null )
				{
					onSettingHero();
				}

				return true;
			}

			return false;
		}

		public bool IsRemovable( int id )
		{
			if( HeroDic.ContainsKey( id ) )
			{
				// True only for a known hero that is on no team and unlocked.
				if ( ( HeroDic[id].teamid.Value == -1 ) && ( HeroDic[id].locked == false ) )
					return true;

				return false;
			}

			return false;
		}
	}
}
