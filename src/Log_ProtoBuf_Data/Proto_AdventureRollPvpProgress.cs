using System.Collections.Generic;
using ProtoBuf;
namespace Log_ProtoBuf_Data {
    /// <summary>
    /// A roll command in an adventure dungeon (a die, a choice or a skill), with its arguments.
    /// </summary>
    [ProtoContract()]
    public class AdventureRoll {
        [ProtoMember(1)]
        public int command = (default(int));
        [ProtoMember(2)]
        public List<int> args = new List<int>();
    }
    /// <summary>
    /// The actions of a pvp battle in the order they play out, and the winning team.
    /// </summary>
    [ProtoContract()]
    public class PvpProgress {
        [ProtoMember(1)]
        public List<PvpAction> progress = new List<PvpAction>();
        [ProtoMember(2)]
        public int winner = (default(int));
    }
    /// <summary>
    /// Values of Event.type: which of the event's members (condition, delivery, sailBack, summary)
    /// it carries.
    /// </summary>
    public static class EventType {
        public const int CONDITION = 1;
        public const int DELIVERY = 2;
        public const int SAILBACK = 3;
        public const int SUMMARY = 4;
    }
}
// Namespaces of the protobuf library that the scripts import; they hold nothing the scripts use.
namespace Log_ProtoBuf_Table {
}
namespace Log_ProtoBuf {
}
