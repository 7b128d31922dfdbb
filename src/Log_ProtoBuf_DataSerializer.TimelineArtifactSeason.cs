/*
 * Serializes and deserializes the timeline and artifact-season message types with protobuf-net's
 * low-level ProtoWriter and ProtoReader API, as part of a TypeModel partial class. Each Write
 * overload first rejects any runtime subtype. It then emits only non-default fields in ascending
 * field-number order, and nests child messages inside length-prefixed sub-items by delegating to
 * the matching Write overload. Each Read overload loops over field headers until the current
 * message ends. It creates the target lazily, merges into an instance passed in, and skips unknown
 * fields. Every type shown carries a nested Response at field 1000.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
using System.Collections.Generic;
using Log_ProtoBuf_Data;
using ProtoBuf;

public sealed partial class Log_ProtoBuf_DataSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes a TimelineResult as fields 1, 5, 6 and 1000. The exact-type check throws for
    /// subclasses, because only the fields known to TimelineResult would be written and any extra
    /// subclass data would be lost silently.
    /// </summary>
    private static void Write(TimelineResult value, ProtoWriter writer) {
        if (value.GetType() != typeof(TimelineResult)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TimelineResult), value.GetType());
        }
        // A false getAll is not written at all. On read the field is then absent, so the object
        // keeps whatever value its constructor gave it.
        bool getAll = value.getAll;
        if (getAll) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(getAll, writer);
        }
        List<int> sailedBackTeams = value.sailedBackTeams;
        // A null list writes nothing. An empty but non-null list still writes field 5 with a
        // zero-length payload, and on read that yields an empty list rather than leaving the field
        // unset.
        if (sailedBackTeams != null) {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            // StartSubItem opens the length-prefixed block that holds the packed values.
            // SetPackedField tells the writer that later headers for field 5 are suppressed, so
            // the values sit back to back as varints. For [3, 300] the payload is 1 byte plus 2
            // bytes, giving a length prefix of 3.
            SubItemToken listToken = ProtoWriter.StartSubItem(sailedBackTeams, writer);
            ProtoWriter.SetPackedField(5, writer);
            foreach (int team in sailedBackTeams) {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteInt32(team, writer);
            }
            ProtoWriter.EndSubItem(listToken, writer);
        }
        Goods goods = value.goods;
        if (goods != null) {
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            SubItemToken goodsToken = ProtoWriter.StartSubItem(goods, writer);
            // Goods is nested as its own sub-message. Its bytes are framed by the token, so the
            // reader can bound them with StartSubItem.
            Write(goods, writer);
            ProtoWriter.EndSubItem(goodsToken, writer);
        }
        Response response = value.response;
        if (response != null) {
            // The same field number 1000 is used for Response across every type here. Read
            // therefore handles it with identical code in each overload.
            ProtoWriter.WriteFieldHeader(1000, WireType.String, writer);
            SubItemToken responseToken = ProtoWriter.StartSubItem(response, writer);
            Write(response, writer);
            ProtoWriter.EndSubItem(responseToken, writer);
        }
    }

    /// <summary>
    /// Reads a TimelineResult, merging into value if one is passed. ReadFieldHeader returns 0 at
    /// the end of the current sub-item or stream, which ends the loop. A repeated scalar field
    /// overwrites the earlier value, so the last one wins.
    /// </summary>
    private static TimelineResult Read(TimelineResult value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            // The instance is created only once a field actually arrives, and it is registered
            // with the reader through NoteObject straight after construction. An empty message is
            // handled after the loop.
            if (value == null) {
                value = new TimelineResult();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field) {
                case 1: {
                    value.getAll = reader.ReadBoolean();
                    break;
                }
                case 5: {
                    // Incoming values are appended to any existing list rather than replacing it.
                    // Reading into an object that already holds [1] and getting [2] gives [1, 2].
                    List<int> existing = value.sailedBackTeams;
                    List<int> list = existing ?? new List<int>();
                    // Both encodings of a repeated int are accepted. The String wire type means a
                    // packed block read until the sub-item is exhausted. Otherwise every element
                    // has its own header, and TryReadFieldHeader keeps consuming consecutive
                    // headers with the same number. Unpacked 5:3 then 5:7 is read as [3, 7] in one
                    // pass.
                    if (reader.WireType == WireType.String) {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        while (ProtoReader.HasSubValue(WireType.Variant, reader)) {
                            list.Add(reader.ReadInt32());
                        }
                        ProtoReader.EndSubItem(token, reader);
                    } else {
                        int fieldNumber = reader.FieldNumber;
                        do {
                            list.Add(reader.ReadInt32());
                        } while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    // The field is assigned only when a new list was created, because appending to
                    // the existing list already updated it in place.
                    if (!ReferenceEquals(existing, list)) {
                        value.sailedBackTeams = list;
                    }
                    break;
                }
                case 6: {
                    Goods goods = value.goods;
                    // The current goods, possibly null, is passed to Read. A second occurrence of
                    // field 6 therefore merges into the same object instead of replacing it.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    goods = Read(goods, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (goods != null) {
                        value.goods = goods;
                    }
                    break;
                }
                case 1000: {
                    Response response = value.response;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    response = Read(response, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (response != null) {
                        value.response = response;
                    }
                    break;
                }
                default: {
                    // Unrecognized field numbers are skipped by wire type, so messages carrying
                    // extra fields still deserialize.
                    reader.SkipField();
                    break;
                }
            }
        }
        // With no fields at all the loop never creates an instance. A fresh one is made here, so a
        // non-null result is returned even for a zero-length message.
        if (value == null) {
            value = new TimelineResult();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Writes CustomDesc fields 1 to 8 plus Response. Strings are omitted when null but an empty
    /// string is still written, and ints are omitted when zero. Negative ints are written as
    /// varints of ten bytes, because WriteInt32 with the Variant wire type sign-extends them to 64
    /// bits.
    /// </summary>
    private static void Write(CustomDesc value, ProtoWriter writer) {
        if (value.GetType() != typeof(CustomDesc)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(CustomDesc), value.GetType());
        }
        string memo = value.memo;
        if (memo != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(memo, writer);
        }
        string ownerNick = value.ownerNick;
        if (ownerNick != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(ownerNick, writer);
        }
        int ownerPower = value.ownerPower;
        if (ownerPower != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(ownerPower, writer);
        }
        int ownerCond = value.ownerCond;
        if (ownerCond != 0) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(ownerCond, writer);
        }
        string enemyNick = value.enemyNick;
        if (enemyNick != null) {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            ProtoWriter.WriteString(enemyNick, writer);
        }
        int enemyPower = value.enemyPower;
        if (enemyPower != 0) {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(enemyPower, writer);
        }
        int enemyCond = value.enemyCond;
        if (enemyCond != 0) {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt32(enemyCond, writer);
        }
        string battleStat = value.battleStat;
        if (battleStat != null) {
            ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
            ProtoWriter.WriteString(battleStat, writer);
        }
        Response response = value.response;
        if (response != null) {
            ProtoWriter.WriteFieldHeader(1000, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(response, writer);
            Write(response, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads CustomDesc using the same lazy-create, merge and skip-unknown loop as TimelineResult.
    /// Each string or int field simply overwrites the current value.
    /// </summary>
    private static CustomDesc Read(CustomDesc value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (value == null) {
                value = new CustomDesc();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field) {
                case 1: {
                    string text = reader.ReadString();
                    // A null result leaves any existing memo in place instead of clearing it. The
                    // other string cases below follow the same rule.
                    if (text != null) {
                        value.memo = text;
                    }
                    break;
                }
                case 2: {
                    string text = reader.ReadString();
                    if (text != null) {
                        value.ownerNick = text;
                    }
                    break;
                }
                case 3: {
                    // An explicit zero on the wire overwrites a non-zero existing value, even
                    // though Write never emits a zero.
                    value.ownerPower = reader.ReadInt32();
                    break;
                }
                case 4: {
                    value.ownerCond = reader.ReadInt32();
                    break;
                }
                case 5: {
                    string text = reader.ReadString();
                    if (text != null) {
                        value.enemyNick = text;
                    }
                    break;
                }
                case 6: {
                    value.enemyPower = reader.ReadInt32();
                    break;
                }
                case 7: {
                    value.enemyCond = reader.ReadInt32();
                    break;
                }
                case 8: {
                    string text = reader.ReadString();
                    if (text != null) {
                        value.battleStat = text;
                    }
                    break;
                }
                case 1000: {
                    Response response = value.response;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    response = Read(response, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (response != null) {
                        value.response = response;
                    }
                    break;
                }
                default: {
                    reader.SkipField();
                    break;
                }
            }
        }
        if (value == null) {
            value = new CustomDesc();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Writes a TimelineEvent. issuedAt is a 64-bit varint omitted at 0. Here customDesc is a plain
    /// string at field 3, not a nested CustomDesc message, so a reader must decode it as text.
    /// </summary>
    private static void Write(TimelineEvent value, ProtoWriter writer) {
        if (value.GetType() != typeof(TimelineEvent)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TimelineEvent), value.GetType());
        }
        long issuedAt = value.issuedAt;
        if (issuedAt != 0L) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(issuedAt, writer);
        }
        string eventDesc = value.eventDesc;
        if (eventDesc != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(eventDesc, writer);
        }
        string customDesc = value.customDesc;
        if (customDesc != null) {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(customDesc, writer);
        }
        string reply = value.reply;
        if (reply != null) {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(reply, writer);
        }
        // likes uses the same packed encoding as sailedBackTeams, so Read accepts both packed and
        // unpacked forms for field 5.
        List<int> likes = value.likes;
        if (likes != null) {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            SubItemToken listToken = ProtoWriter.StartSubItem(likes, writer);
            ProtoWriter.SetPackedField(5, writer);
            foreach (int like in likes) {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteInt32(like, writer);
            }
            ProtoWriter.EndSubItem(listToken, writer);
        }
        Response response = value.response;
        if (response != null) {
            ProtoWriter.WriteFieldHeader(1000, WireType.String, writer);
            SubItemToken responseToken = ProtoWriter.StartSubItem(response, writer);
            Write(response, writer);
            ProtoWriter.EndSubItem(responseToken, writer);
        }
    }

    /// <summary>
    /// Reads a TimelineEvent with the same merge rules, where strings are kept only when non-null
    /// and likes values are appended to an existing list.
    /// </summary>
    private static TimelineEvent Read(TimelineEvent value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (value == null) {
                value = new TimelineEvent();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field) {
                case 1: {
                    // ReadInt64 matches the WriteInt64 used for issuedAt, so values beyond the int
                    // range survive a round trip.
                    value.issuedAt = reader.ReadInt64();
                    break;
                }
                case 2: {
                    string text = reader.ReadString();
                    if (text != null) {
                        value.eventDesc = text;
                    }
                    break;
                }
                case 3: {
                    string text = reader.ReadString();
                    if (text != null) {
                        value.customDesc = text;
                    }
                    break;
                }
                case 4: {
                    string text = reader.ReadString();
                    if (text != null) {
                        value.reply = text;
                    }
                    break;
                }
                case 5: {
                    List<int> existing = value.likes;
                    List<int> list = existing ?? new List<int>();
                    if (reader.WireType == WireType.String) {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        while (ProtoReader.HasSubValue(WireType.Variant, reader)) {
                            list.Add(reader.ReadInt32());
                        }
                        ProtoReader.EndSubItem(token, reader);
                    } else {
                        int fieldNumber = reader.FieldNumber;
                        do {
                            list.Add(reader.ReadInt32());
                        } while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    if (!ReferenceEquals(existing, list)) {
                        value.likes = list;
                    }
                    break;
                }
                case 1000: {
                    Response response = value.response;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    response = Read(response, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (response != null) {
                        value.response = response;
                    }
                    break;
                }
                default: {
                    reader.SkipField();
                    break;
                }
            }
        }
        if (value == null) {
            value = new TimelineEvent();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Writes each event as its own field-1 sub-message with a separate header and length prefix.
    /// Messages cannot be packed, so there is no enclosing block. An empty events list therefore
    /// writes nothing, unlike the int lists.
    /// </summary>
    private static void Write(TimelineEventList value, ProtoWriter writer) {
        if (value.GetType() != typeof(TimelineEventList)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TimelineEventList), value.GetType());
        }
        List<TimelineEvent> events = value.events;
        if (events != null) {
            // A Write overload given a TimelineEvent whose runtime type is a subclass throws from
            // its own type check. The exception surfaces in the middle of the list output.
            foreach (TimelineEvent item in events) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken itemToken = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(itemToken, writer);
            }
        }
        Response response = value.response;
        if (response != null) {
            ProtoWriter.WriteFieldHeader(1000, WireType.String, writer);
            SubItemToken responseToken = ProtoWriter.StartSubItem(response, writer);
            Write(response, writer);
            ProtoWriter.EndSubItem(responseToken, writer);
        }
    }

    /// <summary>
    /// Reads a TimelineEventList. Because an empty list writes no bytes, a round trip of an empty
    /// events list leaves events as the constructor set it rather than producing an empty list.
    /// </summary>
    private static TimelineEventList Read(TimelineEventList value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (value == null) {
                value = new TimelineEventList();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field) {
                case 1: {
                    List<TimelineEvent> existing = value.events;
                    List<TimelineEvent> list = existing ?? new List<TimelineEvent>();
                    // Each element is read into a fresh instance, because null is passed, so
                    // elements never merge with each other. The do-while drains a run of
                    // consecutive field-1 headers. Three adjacent events add 3 items in one pass.
                    // If field 1000 sits between events, case 1 is entered again and appends to
                    // the same list.
                    int fieldNumber = reader.FieldNumber;
                    do {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        TimelineEvent item = Read((TimelineEvent)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    // A new list is stored only when none existed, and otherwise the existing one
                    // was filled in place.
                    if (!ReferenceEquals(existing, list)) {
                        value.events = list;
                    }
                    break;
                }
                case 1000: {
                    // The existing Response is merged into, so a second field 1000 updates the
                    // same object rather than replacing it.
                    Response response = value.response;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    response = Read(response, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (response != null) {
                        value.response = response;
                    }
                    break;
                }
                default: {
                    reader.SkipField();
                    break;
                }
            }
        }
        if (value == null) {
            value = new TimelineEventList();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Writes an ArtifactSeason. The id is omitted at 0 and active is omitted when false. Strings
    /// are omitted only when null, so an empty name is still sent.
    /// </summary>
    private static void Write(ArtifactSeason value, ProtoWriter writer) {
        if (value.GetType() != typeof(ArtifactSeason)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ArtifactSeason), value.GetType());
        }
        int id = value.id;
        if (id != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(id, writer);
        }
        string name = value.name;
        if (name != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }
        string description = value.description;
        if (description != null) {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(description, writer);
        }
        bool active = value.active;
        // A false active never reaches the wire. A reader merging into an instance whose active is
        // true therefore keeps true.
        if (active) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(active, writer);
        }
        Response response = value.response;
        if (response != null) {
            ProtoWriter.WriteFieldHeader(1000, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(response, writer);
            Write(response, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads an ArtifactSeason with the same field loop as the other types. Scalar fields overwrite
    /// the current value, and null strings leave it unchanged.
    /// </summary>
    private static ArtifactSeason Read(ArtifactSeason value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (value == null) {
                value = new ArtifactSeason();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field) {
                case 1: {
                    // The id is read as a signed 32-bit varint, matching WriteInt32 on the writing
                    // side.
                    value.id = reader.ReadInt32();
                    break;
                }
                case 2: {
                    string text = reader.ReadString();
                    if (text != null) {
                        value.name = text;
                    }
                    break;
                }
                case 3: {
                    string text = reader.ReadString();
                    if (text != null) {
                        value.description = text;
                    }
                    break;
                }
                case 4: {
                    value.active = reader.ReadBoolean();
                    break;
                }
                case 1000: {
                    Response response = value.response;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    response = Read(response, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (response != null) {
                        value.response = response;
                    }
                    break;
                }
                default: {
                    reader.SkipField();
                    break;
                }
            }
        }
        // A zero-length sub-message still yields a new ArtifactSeason here. This matters when it
        // is read as a list element, because null is passed in for each element and the empty item
        // is still added.
        if (value == null) {
            value = new ArtifactSeason();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Writes the seasons as repeated unpacked field-1 sub-messages followed by Response, using the
    /// same layout as TimelineEventList.
    /// </summary>
    private static void Write(ArtifactSeasonList value, ProtoWriter writer) {
        if (value.GetType() != typeof(ArtifactSeasonList)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ArtifactSeasonList), value.GetType());
        }
        List<ArtifactSeason> seasons = value.seasons;
        if (seasons != null) {
            // Each season gets its own header and length-prefixed sub-item, and the ArtifactSeason
            // overload writes its fields inside.
            foreach (ArtifactSeason item in seasons) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken itemToken = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(itemToken, writer);
            }
        }
        Response response = value.response;
        // Response is written last, after all seasons, which keeps field numbers ascending in the
        // output.
        if (response != null) {
            ProtoWriter.WriteFieldHeader(1000, WireType.String, writer);
            SubItemToken responseToken = ProtoWriter.StartSubItem(response, writer);
            Write(response, writer);
            ProtoWriter.EndSubItem(responseToken, writer);
        }
    }
}
