/*
 * Keeps the player's ships in dicShips keyed by uid, built from server UserShip records plus the
 * ship table. The whole dictionary goes to onModifyData after each add. The UserShip overload of
 * AddShip converts the record and passes it to the Ship overload, which inserts or replaces.
 */
using System.Collections.Generic;
using Log_ProtoBuf_Data;

namespace TheLogData
{
    public class ShipList
    {
        public delegate void OnModifyData( Dictionary<int, Ship> shipdata );
        public OnModifyData onModifyData;

        public Dictionary<int, Ship> dicShips = new Dictionary<int, Ship>();

        /// <summary>
        /// Indexed by server rank, from 1 for E up to 5 for A; index 0 is never read because
        /// AddShip requires a rank above 0.
        /// </summary>
        private readonly string[] RankText = { "none", "E", "D", "C", "B", "A" }; 

        public Ship GetShip( int id )
        {
            if( !dicShips.ContainsKey( id ) )
                return null;

            return dicShips[id];
        }

        public void SetShips( List<UserShip> datas )
        {
            // AddShip already notifies listeners per ship, so the explicit call below only covers
            // an empty list, letting listeners see the cleared dictionary.
            dicShips.Clear();
            foreach( var itr in datas )
            {
                AddShip( itr );
            }

            if( ( datas.Count == 0 ) && ( onModifyData != null ) )
            {
                onModifyData( dicShips );
            }
        }

        public void AddShip( UserShip data )
        {
            Ship shipdata = new Ship();
            shipdata.uid = data.id;
            shipdata.dataid = data.dataId;
            shipdata.teamid = data.teamId;
            // A rank of 0 or less, or 6 and above, yields an empty rank string.
            if( ( 0 < data.rank ) && ( data.rank < RankText.Length ) )
                shipdata.rank = RankText[data.rank];
            else
                shipdata.rank = string.Empty;

            shipTable.Row shiptable = Singleton<CSVDataManager>.instance.GetShipInfo( shipdata.dataid );
            // Without a table row, iconname stays null and tier stays 0.
            if( shiptable != null )
            {
                shipdata.iconname = shiptable.img;
                shipdata.tier = shiptable.tier;
            }

            shipdata.durability = data.hp;
            shipdata.maxDurability = data.maxHp;

            shipdata.speed = data.speed;
            shipdata.bp = data.addBp;
            shipdata.tp = data.addTp;
            shipdata.ep = data.addEp;
            shipdata.ldgGold = data.maxGold;
            shipdata.ldgItem = data.maxObj;
            shipdata.ldgTrade = data.maxTrade;
            shipdata.artifactSpeed = data.artifactSpeed;
            shipdata.artifactItemStorage = data.artifactItemStorage;
            shipdata.artifactGoldStorage = data.artifactGoldStorage;
            shipdata.maxCost = data.maxCost;

            AddShip( shipdata );
        }

        public void AddShip( Ship data )
        {
            if( dicShips.ContainsKey( data.uid ) )
            {
                dicShips[data.uid] = data;
            }
            else
            {
                dicShips.Add( data.uid, data );
            }

            if( onModifyData != null )
            {
                onModifyData( dicShips );
            }

        }


        public void RemoveShip( int uid )
        {
            // No callback is raised here, unlike in AddShip.
            if( dicShips.ContainsKey( uid ) )
            {
                dicShips.Remove( uid );
            }
        }

    }

}
