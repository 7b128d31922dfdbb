/*
 * Hand-written protobuf-net style serialization for the PvP team, ship and history records, kept
 * as one part of the partial serializer class. Each record type has a Write that emits only
 * non-default fields as protobuf tags and a Read that rebuilds or merges an instance from a tag
 * stream. Nested messages and list elements are framed by StartSubItem/EndSubItem, and their
 * bodies come from the matching Write/Read overload, so PvpTeamList calls into PvpTeam, PvpTeam
 * into PvpShip and PvpHero, and each list type into Response. The reader and writer objects carry
 * all shared state; these methods keep none of their own.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;

public sealed partial class Log_ProtoBuf_DataSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Encodes a PvpShip body as at most two varint fields. The caller writes the enclosing field
    /// header and sub-item framing before this runs. Example: id=7, dataId=0 produces only tag 8
    /// ((1&lt;&lt;3)|0) followed by the varint 7, which is two bytes in total.
    /// </summary>
    private static void Write(Log_ProtoBuf_Data.PvpShip obj, ProtoBuf.ProtoWriter writer)
    {
        // Only the exact declared type is accepted, and a derived instance is rejected through
        // ThrowUnexpectedSubtype. obj must be non-null, because GetType on null throws before that
        // check can report anything.
        if (((System.Object)((System.Object)obj).GetType() != (System.Object)typeof(Log_ProtoBuf_Data.PvpShip)))
        {
            ThrowUnexpectedSubtype(typeof(Log_ProtoBuf_Data.PvpShip), ((System.Object)obj).GetType());
        }
        var _item1 = obj.id;
        // Zero is treated as "absent" and produces no bytes. On read, a missing field leaves
        // whatever value the target object already holds.
        if (_item1 != default(int))
        {
            // Under standard protobuf int32 encoding, negative values become a 10-byte varint,
            // while small positive values take one or two bytes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(_item1, writer);
        }
        var _item2 = obj.dataId;
        if (_item2 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(_item2, writer);
        }
    }
    /// <summary>
    /// Reads PvpShip fields until ReadFieldHeader returns 0, which marks the end of the enclosing
    /// sub-item or stream. When obj is non-null the fields are merged into it, so any field absent
    /// from the input keeps its previous value.
    /// </summary>
    private static Log_ProtoBuf_Data.PvpShip Read(Log_ProtoBuf_Data.PvpShip obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        // Fields may come in any order and may repeat. For a repeated scalar field, the last
        // occurrence wins because each one simply overwrites the property.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        // The instance is created lazily, only once a field is actually seen.
                        // Every branch repeats this check because any field can be the first one
                        // in the stream.
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpShip created = new Log_ProtoBuf_Data.PvpShip();
                            // NoteObject hands the new instance to the reader right after
                            // construction and before any of its fields are filled.
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        int _item1 = reader.ReadInt32();
                        obj.id = _item1;
                    }
                    break;
                case 2:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpShip created = new Log_ProtoBuf_Data.PvpShip();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        int _item2 = reader.ReadInt32();
                        obj.dataId = _item2;
                    }
                    break;
                default:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpShip created = new Log_ProtoBuf_Data.PvpShip();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // Unknown field numbers are consumed and discarded according to their wire
                        // type. This lets data containing fields this code does not know still
                        // load, though the discarded values are lost on re-write.
                        reader.SkipField();
                    }
                    break;
            }
        }
        // An empty body, such as a zero-length sub-item, still yields a fresh default PvpShip, so
        // this Read never returns null.
        if ((object)obj == null)
        {
            Log_ProtoBuf_Data.PvpShip created = new Log_ProtoBuf_Data.PvpShip();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    /// <summary>
    /// Encodes a PvpTeam. Scalar fields 1 and 5 to 9 are varints, nick is a length-delimited
    /// string, and heroes, ship and response are nested messages. Fields are emitted in ascending
    /// number order, with response last at 1000.
    /// </summary>
    private static void Write(Log_ProtoBuf_Data.PvpTeam obj, ProtoBuf.ProtoWriter writer)
    {
        if (((System.Object)((System.Object)obj).GetType() != (System.Object)typeof(Log_ProtoBuf_Data.PvpTeam)))
        {
            ThrowUnexpectedSubtype(typeof(Log_ProtoBuf_Data.PvpTeam), ((System.Object)obj).GetType());
        }
        var _item1 = obj.id;
        if (_item1 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(_item1, writer);
        }
        var _item2 = obj.nick;
        // Only a null nick is skipped. An empty string is still written as a zero-length field and
        // reads back as an empty string rather than null.
        if ((_item2) != (null))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(_item2, writer);
        }
        var _item3 = obj.heroes;
        if ((_item3) != (null))
        {
            // The enumerator is disposed in finally, the same way a foreach would dispose it.
            // Modifying heroes while this loop runs makes MoveNext throw
            // InvalidOperationException.
            List<Log_ProtoBuf_Data.PvpHero>.Enumerator _values3 = _item3.GetEnumerator();
            try
            {
                while (_values3.MoveNext())
                {
                    var _current3 = _values3.Current;
                    // Each hero gets its own field-3 header, so the list is written unpacked. An
                    // empty list writes nothing and reads back as a missing field.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                    // StartSubItem reserves the length prefix and EndSubItem fills it in after the
                    // nested body is written. The two calls must pair up around exactly one nested
                    // Write.
                    ProtoBuf.SubItemToken _token3 = ProtoBuf.ProtoWriter.StartSubItem(_current3, writer);
                    Log_ProtoBuf_DataSerializer.Write(_current3, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(_token3, writer);
                }
            }
            finally
            {
                _values3.Dispose();
            }
        }
        var _item4 = obj.ship;
        // A null ship is omitted entirely. When ship is present, its body comes from the PvpShip
        // Write above, framed as a length-delimited field 4.
        if ((_item4) != (null))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken _token4 = ProtoBuf.ProtoWriter.StartSubItem(_item4, writer);
            Log_ProtoBuf_DataSerializer.Write(_item4, writer);
            ProtoBuf.ProtoWriter.EndSubItem(_token4, writer);
        }
        var _item5 = obj.hp;
        if (_item5 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(_item5, writer);
        }
        var _item6 = obj.isRegistered;
        // The boolean is written only when true, so false and "absent" are indistinguishable on
        // the wire.
        if ((_item6 == true))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(_item6, writer);
        }
        var _item7 = obj.symbolBgId;
        if (_item7 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(_item7, writer);
        }
        var _item8 = obj.symbolFgId;
        if (_item8 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(_item8, writer);
        }
        var _item9 = obj.tier;
        if (_item9 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(_item9, writer);
        }
        var _item10 = obj.response;
        if ((_item10) != (null))
        {
            // Field 1000 has tag (1000<<3)|2 = 8002, which takes two varint bytes. The same number
            // carries response in PvpTeamList, PvpHistory and PvpHistoryList as well.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1000, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken _token10 = ProtoBuf.ProtoWriter.StartSubItem(_item10, writer);
            Log_ProtoBuf_DataSerializer.Write(_item10, writer);
            ProtoBuf.ProtoWriter.EndSubItem(_token10, writer);
        }
    }
    /// <summary>
    /// Reads a PvpTeam field by field, creating it on the first field or merging into a supplied
    /// instance. List and nested-message fields are appended to or merged with existing values
    /// rather than replaced.
    /// </summary>
    private static Log_ProtoBuf_Data.PvpTeam Read(Log_ProtoBuf_Data.PvpTeam obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpTeam created = new Log_ProtoBuf_Data.PvpTeam();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        int _item1 = reader.ReadInt32();
                        obj.id = _item1;
                    }
                    break;
                case 2:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpTeam created = new Log_ProtoBuf_Data.PvpTeam();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        string _item2 = reader.ReadString();
                        // Any string read here replaces nick. The null check only guards the
                        // assignment.
                        if ((_item2) != (null))
                        {
                            obj.nick = _item2;
                        }
                    }
                    break;
                case 3:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpTeam created = new Log_ProtoBuf_Data.PvpTeam();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // An existing heroes list is reused and appended to. This means reading
                        // into a pre-populated team adds heroes after the old ones instead of
                        // clearing them first.
                        List<Log_ProtoBuf_Data.PvpHero> list = obj.heroes;
                        List<Log_ProtoBuf_Data.PvpHero> _item3 = list;
                        // When there is no list yet, a new one is built locally and attached only
                        // after all consecutive elements have been read.
                        if ((list) == (null))
                        {
                            list = new List<Log_ProtoBuf_Data.PvpHero>();
                        }
                        // num is re-read from the reader so the do/while below can test the
                        // following headers against this same field number.
                        num = reader.FieldNumber;
                        do
                        {
                            List<Log_ProtoBuf_Data.PvpHero> _values3 = list;
                            ProtoBuf.SubItemToken _token3 = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each element starts from null, so every hero is a new instance and
                            // never merges with an existing list entry.
                            Log_ProtoBuf_Data.PvpHero _result3 = Log_ProtoBuf_DataSerializer.Read((Log_ProtoBuf_Data.PvpHero)null, reader);
                            ProtoBuf.ProtoReader.EndSubItem(_token3, reader);
                            _values3.Add(_result3);
                        } while (reader.TryReadFieldHeader(num));
                        // If the list was reused, elements were already added in place and no
                        // assignment is needed. Only a newly built list is stored. Example:
                        // headers 3,3,5,3 on an empty team first create a two-element list and
                        // assign it, and the later 3 then appends to that same list, giving three
                        // heroes.
                        _item3 = ((object)_item3) == ((object)list) ? null : list;
                        if ((_item3) != (null))
                        {
                            obj.heroes = _item3;
                        }
                    }
                    break;
                case 4:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpTeam created = new Log_ProtoBuf_Data.PvpTeam();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // The current ship is passed in so that its fields merge with any incoming
                        // ones. If the ship field appears twice, the second occurrence updates the
                        // same object.
                        Log_ProtoBuf_Data.PvpShip existing = obj.ship;
                        ProtoBuf.SubItemToken _token4 = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Log_ProtoBuf_Data.PvpShip result = Log_ProtoBuf_DataSerializer.Read(existing, reader);
                        ProtoBuf.ProtoReader.EndSubItem(_token4, reader);
                        Log_ProtoBuf_Data.PvpShip _item4 = result;
                        // The PvpShip Read above always returns an instance, so in practice this
                        // test passes and ship is set to the merged or newly created object.
                        if ((_item4) != (null))
                        {
                            obj.ship = _item4;
                        }
                    }
                    break;
                case 5:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpTeam created = new Log_ProtoBuf_Data.PvpTeam();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        int _item5 = reader.ReadInt32();
                        obj.hp = _item5;
                    }
                    break;
                case 6:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpTeam created = new Log_ProtoBuf_Data.PvpTeam();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        bool _item6 = reader.ReadBoolean();
                        obj.isRegistered = _item6;
                    }
                    break;
                case 7:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpTeam created = new Log_ProtoBuf_Data.PvpTeam();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        int _item7 = reader.ReadInt32();
                        obj.symbolBgId = _item7;
                    }
                    break;
                case 8:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpTeam created = new Log_ProtoBuf_Data.PvpTeam();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        int _item8 = reader.ReadInt32();
                        obj.symbolFgId = _item8;
                    }
                    break;
                case 9:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpTeam created = new Log_ProtoBuf_Data.PvpTeam();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        int _item9 = reader.ReadInt32();
                        obj.tier = _item9;
                    }
                    break;
                case 1000:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpTeam created = new Log_ProtoBuf_Data.PvpTeam();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // Response is merged the same way as ship. The existing object, possibly
                        // null, goes to the Response Read, and whatever it returns is stored when
                        // non-null.
                        Log_ProtoBuf_Data.Response existing = obj.response;
                        ProtoBuf.SubItemToken _token10 = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Log_ProtoBuf_Data.Response result = Log_ProtoBuf_DataSerializer.Read(existing, reader);
                        ProtoBuf.ProtoReader.EndSubItem(_token10, reader);
                        Log_ProtoBuf_Data.Response _item10 = result;
                        if ((_item10) != (null))
                        {
                            obj.response = _item10;
                        }
                    }
                    break;
                default:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpTeam created = new Log_ProtoBuf_Data.PvpTeam();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // Unrecognized team fields, including numbers 10 to 999, are skipped
                        // without error.
                        reader.SkipField();
                    }
                    break;
            }
        }
        // A team with no fields still produces a default instance rather than null.
        if ((object)obj == null)
        {
            Log_ProtoBuf_Data.PvpTeam created = new Log_ProtoBuf_Data.PvpTeam();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    /// <summary>
    /// Encodes a PvpTeamList as repeated field-1 team messages followed by an optional response.
    /// Each team body is produced by the PvpTeam Write, which in turn writes its own heroes and
    /// ship.
    /// </summary>
    private static void Write(Log_ProtoBuf_Data.PvpTeamList obj, ProtoBuf.ProtoWriter writer)
    {
        if (((System.Object)((System.Object)obj).GetType() != (System.Object)typeof(Log_ProtoBuf_Data.PvpTeamList)))
        {
            ThrowUnexpectedSubtype(typeof(Log_ProtoBuf_Data.PvpTeamList), ((System.Object)obj).GetType());
        }
        // A null teams list and an empty list encode identically, with no field 1 at all.
        var _item1 = obj.teams;
        if ((_item1) != (null))
        {
            List<Log_ProtoBuf_Data.PvpTeam>.Enumerator _values1 = _item1.GetEnumerator();
            try
            {
                while (_values1.MoveNext())
                {
                    var _current1 = _values1.Current;
                    // Every team gets its own header and length prefix. Teams are not packed
                    // together, so a reader sees one field-1 entry per element, in list order.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken _token1 = ProtoBuf.ProtoWriter.StartSubItem(_current1, writer);
                    Log_ProtoBuf_DataSerializer.Write(_current1, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(_token1, writer);
                }
            }
            finally
            {
                _values1.Dispose();
            }
        }
        // Response goes last regardless of how many teams preceded it.
        var _item2 = obj.response;
        if ((_item2) != (null))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1000, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken _token2 = ProtoBuf.ProtoWriter.StartSubItem(_item2, writer);
            Log_ProtoBuf_DataSerializer.Write(_item2, writer);
            ProtoBuf.ProtoWriter.EndSubItem(_token2, writer);
        }
    }
    /// <summary>
    /// Reads a PvpTeamList. Teams accumulate in the teams list and response is merged, following
    /// the same lazy-creation and skip rules as the other Read overloads.
    /// </summary>
    private static Log_ProtoBuf_Data.PvpTeamList Read(Log_ProtoBuf_Data.PvpTeamList obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpTeamList created = new Log_ProtoBuf_Data.PvpTeamList();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // A non-null existing teams list receives the new teams appended after its
                        // current entries.
                        List<Log_ProtoBuf_Data.PvpTeam> list = obj.teams;
                        List<Log_ProtoBuf_Data.PvpTeam> _item1 = list;
                        if ((list) == (null))
                        {
                            list = new List<Log_ProtoBuf_Data.PvpTeam>();
                        }
                        num = reader.FieldNumber;
                        do
                        {
                            List<Log_ProtoBuf_Data.PvpTeam> _values1 = list;
                            ProtoBuf.SubItemToken _token1 = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each team is read into a fresh instance through the PvpTeam Read.
                            // Its nested heroes and ship are therefore rebuilt from the stream
                            // alone, with nothing carried over from earlier entries.
                            Log_ProtoBuf_Data.PvpTeam _result1 = Log_ProtoBuf_DataSerializer.Read((Log_ProtoBuf_Data.PvpTeam)null, reader);
                            ProtoBuf.ProtoReader.EndSubItem(_token1, reader);
                            _values1.Add(_result1);
                        } while (reader.TryReadFieldHeader(num));
                        // Reference equality decides between "already attached" and "needs
                        // assigning". Comparing contents would not work here, because the reused
                        // list has already been mutated.
                        _item1 = ((object)_item1) == ((object)list) ? null : list;
                        if ((_item1) != (null))
                        {
                            obj.teams = _item1;
                        }
                    }
                    break;
                case 1000:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpTeamList created = new Log_ProtoBuf_Data.PvpTeamList();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        Log_ProtoBuf_Data.Response existing = obj.response;
                        ProtoBuf.SubItemToken _token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Log_ProtoBuf_Data.Response result = Log_ProtoBuf_DataSerializer.Read(existing, reader);
                        ProtoBuf.ProtoReader.EndSubItem(_token2, reader);
                        Log_ProtoBuf_Data.Response _item2 = result;
                        if ((_item2) != (null))
                        {
                            obj.response = _item2;
                        }
                    }
                    break;
                default:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpTeamList created = new Log_ProtoBuf_Data.PvpTeamList();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.SkipField();
                    }
                    break;
            }
        }
        if ((object)obj == null)
        {
            Log_ProtoBuf_Data.PvpTeamList created = new Log_ProtoBuf_Data.PvpTeamList();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    /// <summary>
    /// Encodes a PvpHistory. Fields 1 to 8 and 21 to 24 are varints or strings, and response is at
    /// 1000. Numbers 9 to 20 are not used by this Write.
    /// </summary>
    private static void Write(Log_ProtoBuf_Data.PvpHistory obj, ProtoBuf.ProtoWriter writer)
    {
        if (((System.Object)((System.Object)obj).GetType() != (System.Object)typeof(Log_ProtoBuf_Data.PvpHistory)))
        {
            ThrowUnexpectedSubtype(typeof(Log_ProtoBuf_Data.PvpHistory), ((System.Object)obj).GetType());
        }
        var _item1 = obj.id;
        if (_item1 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(_item1, writer);
        }
        var _item2 = obj.challengerId;
        if (_item2 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(_item2, writer);
        }
        var _item3 = obj.challengerNick;
        // A null challengerNick is omitted, but an empty one is written with length 0.
        if ((_item3) != (null))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(_item3, writer);
        }
        var _item4 = obj.opponentId;
        if (_item4 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(_item4, writer);
        }
        var _item5 = obj.opponentNick;
        if ((_item5) != (null))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(_item5, writer);
        }
        var _item6 = obj.winner;
        // A winner value of zero is not written, so on read it cannot be told apart from a missing
        // winner field.
        if (_item6 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(_item6, writer);
        }
        var _item7 = obj.mvpid;
        if (_item7 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(_item7, writer);
        }
        var _item8 = obj.mvpLvel;
        if (_item8 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(_item8, writer);
        }
        var _item9 = obj.challengersymbolBgId;
        if (_item9 != default(int))
        {
            // The four symbol ids use field numbers 21 to 24. Their tags are 168, 176, 184 and
            // 192, and each takes two bytes because the tag value exceeds 127.
            ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(_item9, writer);
        }
        var _item10 = obj.challengersymbolFgId;
        if (_item10 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(_item10, writer);
        }
        var _item11 = obj.opponentsymbolBgId;
        if (_item11 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(_item11, writer);
        }
        var _item12 = obj.opponentsymbolFgId;
        if (_item12 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(24, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(_item12, writer);
        }
        var _item13 = obj.response;
        if ((_item13) != (null))
        {
            // A nested response is length-prefixed like the ship in PvpTeam. Its body comes from
            // the Response Write.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1000, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken _token13 = ProtoBuf.ProtoWriter.StartSubItem(_item13, writer);
            Log_ProtoBuf_DataSerializer.Write(_item13, writer);
            ProtoBuf.ProtoWriter.EndSubItem(_token13, writer);
        }
    }
    /// <summary>
    /// Reads a PvpHistory, mapping field numbers 1 to 8 and 21 to 24 to their properties and
    /// merging response at 1000. Other numbers, including 9 to 20, fall through to SkipField.
    /// </summary>
    private static Log_ProtoBuf_Data.PvpHistory Read(Log_ProtoBuf_Data.PvpHistory obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpHistory created = new Log_ProtoBuf_Data.PvpHistory();
                            // The explicit object cast only selects the parameter type. It
                            // registers the new instance exactly as the other Read overloads do.
                            ProtoBuf.ProtoReader.NoteObject((System.Object)created, reader);
                            obj = created;
                        }
                        int _item1 = reader.ReadInt32();
                        obj.id = _item1;
                    }
                    break;
                case 2:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpHistory created = new Log_ProtoBuf_Data.PvpHistory();
                            ProtoBuf.ProtoReader.NoteObject((System.Object)created, reader);
                            obj = created;
                        }
                        int _item2 = reader.ReadInt32();
                        obj.challengerId = _item2;
                    }
                    break;
                case 3:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpHistory created = new Log_ProtoBuf_Data.PvpHistory();
                            ProtoBuf.ProtoReader.NoteObject((System.Object)created, reader);
                            obj = created;
                        }
                        // If field 3 repeats, the last non-null string read replaces earlier ones.
                        string _item3 = reader.ReadString();
                        if ((_item3) != (null))
                        {
                            obj.challengerNick = _item3;
                        }
                    }
                    break;
                case 4:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpHistory created = new Log_ProtoBuf_Data.PvpHistory();
                            ProtoBuf.ProtoReader.NoteObject((System.Object)created, reader);
                            obj = created;
                        }
                        int _item4 = reader.ReadInt32();
                        obj.opponentId = _item4;
                    }
                    break;
                case 5:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpHistory created = new Log_ProtoBuf_Data.PvpHistory();
                            ProtoBuf.ProtoReader.NoteObject((System.Object)created, reader);
                            obj = created;
                        }
                        string _item5 = reader.ReadString();
                        if ((_item5) != (null))
                        {
                            obj.opponentNick = _item5;
                        }
                    }
                    break;
                case 6:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpHistory created = new Log_ProtoBuf_Data.PvpHistory();
                            ProtoBuf.ProtoReader.NoteObject((System.Object)created, reader);
                            obj = created;
                        }
                        int _item6 = reader.ReadInt32();
                        obj.winner = _item6;
                    }
                    break;
                case 7:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpHistory created = new Log_ProtoBuf_Data.PvpHistory();
                            ProtoBuf.ProtoReader.NoteObject((System.Object)created, reader);
                            obj = created;
                        }
                        int _item7 = reader.ReadInt32();
                        obj.mvpid = _item7;
                    }
                    break;
                case 8:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpHistory created = new Log_ProtoBuf_Data.PvpHistory();
                            ProtoBuf.ProtoReader.NoteObject((System.Object)created, reader);
                            obj = created;
                        }
                        int _item8 = reader.ReadInt32();
                        obj.mvpLvel = _item8;
                    }
                    break;
                // Field numbers must line up with the Write above: 21 and 22 are the challenger
                // symbol ids, and 23 and 24 are the opponent's.
                case 21:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpHistory created = new Log_ProtoBuf_Data.PvpHistory();
                            ProtoBuf.ProtoReader.NoteObject((System.Object)created, reader);
                            obj = created;
                        }
                        int _item9 = reader.ReadInt32();
                        obj.challengersymbolBgId = _item9;
                    }
                    break;
                case 22:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpHistory created = new Log_ProtoBuf_Data.PvpHistory();
                            ProtoBuf.ProtoReader.NoteObject((System.Object)created, reader);
                            obj = created;
                        }
                        int _item10 = reader.ReadInt32();
                        obj.challengersymbolFgId = _item10;
                    }
                    break;
                case 23:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpHistory created = new Log_ProtoBuf_Data.PvpHistory();
                            ProtoBuf.ProtoReader.NoteObject((System.Object)created, reader);
                            obj = created;
                        }
                        int _item11 = reader.ReadInt32();
                        obj.opponentsymbolBgId = _item11;
                    }
                    break;
                case 24:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpHistory created = new Log_ProtoBuf_Data.PvpHistory();
                            ProtoBuf.ProtoReader.NoteObject((System.Object)created, reader);
                            obj = created;
                        }
                        int _item12 = reader.ReadInt32();
                        obj.opponentsymbolFgId = _item12;
                    }
                    break;
                case 1000:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpHistory created = new Log_ProtoBuf_Data.PvpHistory();
                            ProtoBuf.ProtoReader.NoteObject((System.Object)created, reader);
                            obj = created;
                        }
                        // An existing response is merged rather than replaced, so reading two
                        // histories into the same instance combines their response fields.
                        Log_ProtoBuf_Data.Response existing = obj.response;
                        ProtoBuf.SubItemToken _token13 = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Log_ProtoBuf_Data.Response result = Log_ProtoBuf_DataSerializer.Read(existing, reader);
                        ProtoBuf.ProtoReader.EndSubItem(_token13, reader);
                        Log_ProtoBuf_Data.Response _item13 = result;
                        if ((_item13) != (null))
                        {
                            obj.response = _item13;
                        }
                    }
                    break;
                default:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpHistory created = new Log_ProtoBuf_Data.PvpHistory();
                            ProtoBuf.ProtoReader.NoteObject((System.Object)created, reader);
                            obj = created;
                        }
                        // The bytes of an unknown field are consumed here so that the next
                        // ReadFieldHeader starts at a valid tag.
                        reader.SkipField();
                    }
                    break;
            }
        }
        // A history with no recognised or unrecognised fields still comes back as a default
        // instance.
        if ((object)obj == null)
        {
            Log_ProtoBuf_Data.PvpHistory created = new Log_ProtoBuf_Data.PvpHistory();
            ProtoBuf.ProtoReader.NoteObject((System.Object)created, reader);
            obj = created;
        }
        return obj;
    }
    /// <summary>
    /// Encodes a PvpHistoryList as repeated field-1 PvpHistory messages plus an optional response.
    /// It has the same layout as PvpTeamList, with each element written by the PvpHistory Write.
    /// </summary>
    private static void Write(Log_ProtoBuf_Data.PvpHistoryList obj, ProtoBuf.ProtoWriter writer)
    {
        if (((System.Object)((System.Object)obj).GetType() != (System.Object)typeof(Log_ProtoBuf_Data.PvpHistoryList)))
        {
            ThrowUnexpectedSubtype(typeof(Log_ProtoBuf_Data.PvpHistoryList), ((System.Object)obj).GetType());
        }
        // When histories is null, field 1 is omitted. A reader then leaves histories as it was,
        // which is null on a freshly created list object.
        var _item1 = obj.histories;
        if ((_item1) != (null))
        {
            List<Log_ProtoBuf_Data.PvpHistory>.Enumerator _values1 = _item1.GetEnumerator();
            try
            {
                while (_values1.MoveNext())
                {
                    var _current1 = _values1.Current;
                    // One header plus a length prefix per entry keeps entries separable. For
                    // example, three histories produce three field-1 records in list order.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken _token1 = ProtoBuf.ProtoWriter.StartSubItem(_current1, writer);
                    Log_ProtoBuf_DataSerializer.Write(_current1, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(_token1, writer);
                }
            }
            finally
            {
                _values1.Dispose();
            }
        }
        var _item2 = obj.response;
        if ((_item2) != (null))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1000, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken _token2 = ProtoBuf.ProtoWriter.StartSubItem(_item2, writer);
            Log_ProtoBuf_DataSerializer.Write(_item2, writer);
            ProtoBuf.ProtoWriter.EndSubItem(_token2, writer);
        }
    }
    /// <summary>
    /// Reads a PvpHistoryList, appending histories and merging response. It has the same control
    /// flow as the PvpTeamList Read.
    /// </summary>
    private static Log_ProtoBuf_Data.PvpHistoryList Read(Log_ProtoBuf_Data.PvpHistoryList obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpHistoryList created = new Log_ProtoBuf_Data.PvpHistoryList();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // Reusing the existing list means a list object passed in is extended, not
                        // reset.
                        List<Log_ProtoBuf_Data.PvpHistory> list = obj.histories;
                        List<Log_ProtoBuf_Data.PvpHistory> _item1 = list;
                        if ((list) == (null))
                        {
                            list = new List<Log_ProtoBuf_Data.PvpHistory>();
                        }
                        // The field number is captured once so the loop below stops at the first
                        // header for a different field.
                        num = reader.FieldNumber;
                        do
                        {
                            List<Log_ProtoBuf_Data.PvpHistory> _values1 = list;
                            ProtoBuf.SubItemToken _token1 = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each history is decoded from a null start, giving a new PvpHistory
                            // per entry with only the fields present in that entry set.
                            Log_ProtoBuf_Data.PvpHistory _result1 = Log_ProtoBuf_DataSerializer.Read((Log_ProtoBuf_Data.PvpHistory)null, reader);
                            ProtoBuf.ProtoReader.EndSubItem(_token1, reader);
                            _values1.Add(_result1);
                        } while (reader.TryReadFieldHeader(num));
                        // A newly created list is assigned once it holds at least one element,
                        // because the do/while always reads the first entry before testing for
                        // more.
                        _item1 = ((object)_item1) == ((object)list) ? null : list;
                        if ((_item1) != (null))
                        {
                            obj.histories = _item1;
                        }
                    }
                    break;
                case 1000:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpHistoryList created = new Log_ProtoBuf_Data.PvpHistoryList();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        Log_ProtoBuf_Data.Response existing = obj.response;
                        ProtoBuf.SubItemToken _token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Log_ProtoBuf_Data.Response result = Log_ProtoBuf_DataSerializer.Read(existing, reader);
                        ProtoBuf.ProtoReader.EndSubItem(_token2, reader);
                        Log_ProtoBuf_Data.Response _item2 = result;
                        if ((_item2) != (null))
                        {
                            obj.response = _item2;
                        }
                    }
                    break;
                default:
                    {
                        if ((object)obj == null)
                        {
                            Log_ProtoBuf_Data.PvpHistoryList created = new Log_ProtoBuf_Data.PvpHistoryList();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // Skipped fields leave histories and response untouched.
                        reader.SkipField();
                    }
                    break;
            }
        }
        // The final fallback guarantees a non-null result even for an empty sub-item.
        if ((object)obj == null)
        {
            Log_ProtoBuf_Data.PvpHistoryList created = new Log_ProtoBuf_Data.PvpHistoryList();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
}
