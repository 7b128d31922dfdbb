/*
 * Client model of one hero team, converted from a server UserTeam. It holds up to three hero UIDs,
 * with -1 marking an empty slot, plus the assigned ship, sailing state and voyage results.
 * Deploying or removing heroes and ChangeData all end in Calculate, which rebuilds teamskill from
 * the current heroes and raises onModifyData. Hero and ship objects are looked up through
 * TheLog_DataManager when needed rather than stored.
 */
using Log_ProtoBuf_Data;
using System.Collections.Generic;
using System.Linq;

namespace TheLogData
{
    public class Team
    {
        public delegate void OnModifyData( Team data );
        public OnModifyData onModifyData;

        public SecureVariable.SecureVar<int> id = new SecureVariable.SecureVar<int>();
        public SecureVariable.SecureVar<int>[] heroID_Array = new SecureVariable.SecureVar<int>[3];
        public SecureVariable.SecureVar<string> teamname = new SecureVariable.SecureVar<string>();
        public List<Skill> teamskill = new List<Skill>();
        public SecureVariable.SecureVar<int> bp = new SecureVariable.SecureVar<int>();
        public SecureVariable.SecureVar<int> tp = new SecureVariable.SecureVar<int>();
        public SecureVariable.SecureVar<int> ep = new SecureVariable.SecureVar<int>();
		
        public HeroTeam_Type _type = HeroTeam_Type.Type_None;

        public TeamState teamState;
        public int shipid;
        public long departureTime;
        public long returnTime;
        public int rankid;
        public int gold;
        public int exp;
        public Dictionary<int, int> items;
        public Dictionary<int, int> artifacts;
        public int artifactBp;
        public int artifactTp;
        public int artifactEp;
        public int cost;
        public int maxCost;
        public Team()
        {
            id.Value = -1;
            for( int i = 0; i < heroID_Array.Length; i++ )
            {
                heroID_Array[i] = new SecureVariable.SecureVar<int>();
                heroID_Array[i].Value = -1;
            }
        }

        public Team( UserTeam data )
        {
            id.Value = data.id;
            for( int i = 0; i < heroID_Array.Length; i++ )
            {
                heroID_Array[i] = new SecureVariable.SecureVar<int>();
                heroID_Array[i].Value = -1;
            }

            // Server ids fill slots from the front; any slots past the list stay -1.
            for( int i = 0; i < data.heroIds.Count; i++ )
            {
                heroID_Array[i].Value = data.heroIds[i];
            }

            // Server type 4 is folded onto 3 before the 1-based code becomes the enum, so types 3
            // and 4 give the same _type and share the Explore label.
            int type = data.type == 4 ? 3 : data.type;
            _type = ( HeroTeam_Type )( type - 1 );

            // With no server name, non-arena teams get a localized label plus the id: type 2 with
            // id 5 gives the Trade text, a space, 5, then the Team text.
            if( data.teamName == null || data.teamName == string.Empty )
            {
                if( _type != HeroTeam_Type.Type_ArenaPersonal )
                {
                    string[] typetext = new string[] 
                    {
                        Singleton<LocalizeSystem>.instance.GetSystemText( "Battle" ) + " ",
                        Singleton<LocalizeSystem>.instance.GetSystemText( "Trade" ) + " ",
                        Singleton<LocalizeSystem>.instance.GetSystemText( "Explore" ) + " "
                    };

                    teamname.Value = typetext[type - 1] + data.id + Singleton<LocalizeSystem>.instance.GetSystemText( "Team" );
                }
                else
                {
                    teamname.Value = string.Empty;
                }
            }
            else
            {
                teamname.Value = data.teamName;
            }
			
			bp.Value = data.bp;
			tp.Value = data.tp;
			ep.Value = data.ep;

			teamState = CalculateTeamState( data.isSailing, data.isSailingBack );
			// A server shipId of 0 means no ship and is stored as -1, the value IsReadyToDeparture
			// checks.
			shipid = data.shipId == 0 ? -1 : data.shipId;
			// Java-style timestamps are converted to UTC DateTime ticks.
			departureTime = QualalinLibrary.JavaToCSharpUTC( data.departureTime ).Ticks;
			returnTime = QualalinLibrary.JavaToCSharpUTC( data.returnTime ).Ticks;
			rankid = data.rankId;
			gold = (int)data.gold;
			exp = data.exp;
			// items is copied into a new dictionary, while artifacts keeps the server's instance.
			items = data.items.ToDictionary( i => i.Key, i => i.Value );
			artifacts = data.artifacts;
			artifactBp = data.artifactBp;
			artifactTp = data.artifactTp;
			artifactEp = data.artifactEp;
			cost = data.cost;
			maxCost = data.maxCost;
		}

        /// <summary>
        /// Ready requires a ship id, at least one filled hero slot, and a ship found in the data
        /// manager with durability above 0.
        /// </summary>
        public bool IsReadyToDeparture()
        {
            if( shipid == -1 )
                return false;
            if( heroID_Array[0].Value == -1 && heroID_Array[1].Value == -1 && heroID_Array[2].Value == -1 )
                return false;

            Ship ship = Singleton<TheLog_DataManager>.instance.GetShipData( shipid );
            if( ship != null && ship.durability > 0 )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Copies every field from data, sharing the references for id, heroID_Array, teamskill,
        /// items and artifacts, then recalculates. Listeners are notified inside Calculate and once
        /// more here.
        /// </summary>
        public void ChangeData( Team data )
        {
            id					= data.id;
            heroID_Array		= data.heroID_Array;
            teamname.Value		= data.teamname.Value;
            teamskill			= data.teamskill;
            bp.Value			= data.bp.Value;
            tp.Value			= data.tp.Value;
            ep.Value			= data.ep.Value;
			_type				= data._type;
			teamState			= data.teamState;
			shipid				= data.shipid;
			departureTime		= data.departureTime;
			returnTime			= data.returnTime;
			rankid				= data.rankid;
			gold				= data.gold;
			exp					= data.exp;
			items				= data.items;
			artifacts			= data.artifacts;
			artifactBp			= data.artifactBp;
			artifactTp			= data.artifactTp;
			artifactEp			= data.artifactEp;
			cost				= data.cost;
			maxCost				= data.maxCost;

			Calculate();

            if( onModifyData != null )
            {
                onModifyData( this );
            }
        }

        private TeamState CalculateTeamState( bool isSailing, bool isSailingBack )
        {
            // Sailing alone is Sail and sailing plus sailing back is Sailback; every other
            // combination, including sailing back alone, is Wait.
            TeamState state;
            if( isSailing == true && isSailingBack == false )
            {
                state = TeamState.Sail;
            }
            else if( isSailing == true && isSailingBack == true )
            {
                state = TeamState.Sailback;
            }
            else
            {
                state = TeamState.Wait;
            }

            return state;
        }

        /// <summary>
        /// Builds a new list on each read, in slot order, leaving out slots whose lookup returns
        /// null.
        /// </summary>
        public List<Hero> HeroList
        {
            get
            {
                List<Hero> list = new List<Hero>();
                for( int i = 0; i < heroID_Array.Length; i++ )
                {
                    Hero hero = Singleton<TheLog_DataManager>.instance.GetHeroData( heroID_Array[i].Value );
                    if( hero != null )
                    {
                        list.Add( hero );
                    }
                }

                return list;
            }
        }

		/// <summary>
		/// Puts id in the first slot holding a negative value and returns false when all three
		/// slots are filled; it does not check whether id is already deployed. The select sound
		/// plays only when id is not -1.
		/// </summary>
		public bool DeployHero( int id )
		{
			for( int i = 0; i < heroID_Array.Length; i++ )
			{
				if( heroID_Array[i].Value < 0 )
				{
					heroID_Array[i].Value = id;

					if( heroID_Array[i].Value != -1 )
					{
						Singleton<SoundPool>.instance.PlayAudio( Singleton<SoundPool>.instance.snd_hero_select );
					}

					Calculate();

					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Clears only the first slot holding id and plays the deselect sound; returns false if id
		/// is not on the team.
		/// </summary>
		public bool UnDeployHero( int id )
		{
			for( int i = 0; i < heroID_Array.Length; i++ )
			{
				if( heroID_Array[i].Value == id )
				{
					heroID_Array[i].Value = -1;
					Singleton<SoundPool>.instance.PlayAudio( Singleton<SoundPool>.instance.snd_hero_deselect );

					Calculate();

					return true;
				}
			}

			return false;
		}


		/// <summary>
		/// Rebuilt from scratch on each call. Heroes with skill id 0 add nothing, and the entries
		/// added are the heroes' own Skill objects.
		/// </summary>
		public void Calculate()
        {
            teamskill.Clear();
            for( int i = 0; i < heroID_Array.Length; i++ )
            {
                Hero hero = Singleton<TheLog_DataManager>.instance.GetHeroData( heroID_Array[i].Value );
                if( hero != null && hero.skill.id.Value != 0 )
                {
                    teamskill.Add( hero.skill );
                }
            }

            if( onModifyData != null )
            {
                onModifyData( this );
            }
        }
    }
}
