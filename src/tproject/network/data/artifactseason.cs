/*
 * Plain data class for a season record: an id, a name, a description and an active flag.
 */
using System.Net.Sockets;

using UnityEngine;


namespace tproject.network.data
{
    public class ArtifactSeason
    {
        public int id;
        public string name;
        public string description;
        public bool active;
    }
}
