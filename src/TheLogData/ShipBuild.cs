/*
 * Holds ship builds in progress, converted from server Build records. They are kept in a
 * dictionary keyed by build type (dataid) rather than uid, so at most one build per type is
 * stored. Each change through AddData or RemoveData hands the whole dictionary to onModifyData.
 */
using System.Collections.Generic;

namespace TheLogData
{    public class ShipBuild
    {
        public int uid;        public int dataid;
        public int resultid;
        /// <summary>
        /// UTC DateTime ticks converted from the server's Java-style arriveAt timestamp.
        /// </summary>
        public long finishtime;
        public long lastReqTime;
    }    public class ShipBuildList
    {
        public delegate void OnModifyData( Dictionary<int, ShipBuild> shipbuilddatas );
        public OnModifyData onModifyData;

        public Dictionary<int, ShipBuild> dicShipBuilds = new Dictionary<int, ShipBuild>();

        public void SetDatas( List<Log_ProtoBuf_Data.Build> datas )
        {
            // Listeners are called once per build through AddData; an empty list clears the
            // dictionary without any callback.
            dicShipBuilds.Clear();
            foreach( var itr in datas )
            {
                ShipBuild shipbuild = new ShipBuild();
                shipbuild.uid = itr.id;
                shipbuild.dataid = itr.type;
                shipbuild.resultid = itr.product;
                shipbuild.finishtime = QualalinLibrary.JavaToCSharpUTC( itr.arriveAt ).Ticks;

                AddData( shipbuild );
            }
        }

        public void AddData( ShipBuild data )
        {
            // A second build of the same type replaces the first.
            if( dicShipBuilds.ContainsKey( data.dataid ) )
            {
                dicShipBuilds[data.dataid] = data;
            }
            else
            {
                dicShipBuilds.Add( data.dataid, data );
            }

            if( onModifyData != null )
            {
                onModifyData( dicShipBuilds );
            }

        }

        public void RemoveData( int dataid )
        {
            // The callback fires only when an entry was actually removed.
            if( dicShipBuilds.ContainsKey( dataid ) )
            {
                dicShipBuilds.Remove( dataid );

                if( onModifyData != null )
                {
                    onModifyData( dicShipBuilds );
                }
            }
        }


        public ShipBuild GetShipBuild( int dataid )
        {
            if( !dicShipBuilds.ContainsKey( dataid ) )
                return null;

            return dicShipBuilds[dataid];
        }

        /// <summary>
        /// uid is not the key, so this scans every entry and returns the first match, or null.
        /// </summary>
        public ShipBuild GetShipBuildUID( int uid )
        {
            foreach( var itr in dicShipBuilds )
            {
                if( itr.Value.uid == uid )
                    return itr.Value;
            }

            return null;
        }
    }
}
