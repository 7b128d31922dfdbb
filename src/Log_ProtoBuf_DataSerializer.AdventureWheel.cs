/*
 * Serializes and deserializes adventure, wheel and skill-status messages in protobuf wire format,
 * using static Write and Read overloads on a TypeModel subclass and picking the overload by the
 * model's type. Each Write shown rejects subclasses, emits only non-zero integers, true booleans
 * and non-null sub-messages under fixed field numbers, and wraps every nested message in a
 * StartSubItem/EndSubItem pair before handing it to that type's own Write. Each Read loops over
 * field headers until the reader returns zero, creates its target object lazily on the first field
 * or at the end, registers it with NoteObject, and skips unknown fields. Nested reads recurse into
 * the matching Read overload between StartSubItem and EndSubItem, so the field numbers in a Write
 * and its Read must stay in step.
 */
using Log_ProtoBuf_Data;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class Log_ProtoBuf_DataSerializer : TypeModel
{
    /// <summary>
    /// Fills an AdventureTradeDealer from the current message. Fields 1, 5, 6 and 8 are int32,
    /// fields 2 to 4 are int64 and field 7 is a bool. A field absent from the stream leaves the
    /// model's existing value untouched, and a null model is allowed because an instance is created
    /// on demand, so the result is never null.
    /// </summary>
    private static AdventureTradeDealer Read(AdventureTradeDealer model, ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns the next field number, or 0 once the message or the current
        // sub-item is exhausted, which ends the loop.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // The object is created only when a field actually arrives, so a
                    // caller-supplied instance is reused and merged into. The same guard is
                    // repeated in every case because any field may come first.
                    if (model == null)
                    {
                        AdventureTradeDealer local = new AdventureTradeDealer();
                        // NoteObject registers the new instance with the reader before any of its
                        // fields are filled in.
                        ProtoReader.NoteObject(local, source);
                        model = local;
                    }
                    {
                        int local1 = source.ReadInt32();
                        model.product = local1;
                        break;
                    }
                case 2:
                    if (model == null)
                    {
                        AdventureTradeDealer local2 = new AdventureTradeDealer();
                        ProtoReader.NoteObject(local2, source);
                        model = local2;
                    }
                    {
                        // Fields 2, 3 and 4 are read as 64-bit varints, unlike the int32 fields
                        // around them, so values beyond the int range are kept intact.
                        long local3 = source.ReadInt64();
                        model.cost = local3;
                        break;
                    }
                case 3:
                    if (model == null)
                    {
                        AdventureTradeDealer local4 = new AdventureTradeDealer();
                        ProtoReader.NoteObject(local4, source);
                        model = local4;
                    }
                    {
                        long local5 = source.ReadInt64();
                        model.suggest = local5;
                        break;
                    }
                case 4:
                    if (model == null)
                    {
                        AdventureTradeDealer local6 = new AdventureTradeDealer();
                        ProtoReader.NoteObject(local6, source);
                        model = local6;
                    }
                    {
                        long local7 = source.ReadInt64();
                        model.haggle = local7;
                        break;
                    }
                case 5:
                    if (model == null)
                    {
                        AdventureTradeDealer local8 = new AdventureTradeDealer();
                        ProtoReader.NoteObject(local8, source);
                        model = local8;
                    }
                    {
                        int local9 = source.ReadInt32();
                        model.amount = local9;
                        break;
                    }
                case 6:
                    if (model == null)
                    {
                        AdventureTradeDealer local10 = new AdventureTradeDealer();
                        ProtoReader.NoteObject(local10, source);
                        model = local10;
                    }
                    {
                        int local11 = source.ReadInt32();
                        model.item = local11;
                        break;
                    }
                case 7:
                    if (model == null)
                    {
                        AdventureTradeDealer local12 = new AdventureTradeDealer();
                        ProtoReader.NoteObject(local12, source);
                        model = local12;
                    }
                    {
                        // A bool arrives as a varint, and any non-zero value reads as true.
                        bool local13 = source.ReadBoolean();
                        model.isBlind = local13;
                        break;
                    }
                case 8:
                    if (model == null)
                    {
                        AdventureTradeDealer local14 = new AdventureTradeDealer();
                        ProtoReader.NoteObject(local14, source);
                        model = local14;
                    }
                    {
                        int local15 = source.ReadInt32();
                        model.command = local15;
                        break;
                    }
                // Field numbers this overload does not know are skipped rather than rejected. The
                // model is still created, so a message holding only unknown fields returns an
                // instance.
                default:
                    if (model == null)
                    {
                        AdventureTradeDealer local16 = new AdventureTradeDealer();
                        ProtoReader.NoteObject(local16, source);
                        model = local16;
                    }
                    source.SkipField();
                    break;
            }
        }
        // This is reached with a null model only when the stream held no fields at all, such as an
        // empty sub-item. Returning a new default instance keeps the result non-null, while a
        // caller-supplied model is returned unchanged.
        if (model == null)
        {
            AdventureTradeDealer local17 = new AdventureTradeDealer();
            ProtoReader.NoteObject(local17, source);
            model = local17;
        }
        return model;
    }
    /// <summary>
    /// Writes ep as field 1, each map entry as a repeated field 2 and position as field 3. For
    /// example, ep = 0, a map of two entries and position = 4 produce two field-2 sub-messages
    /// followed by field 3 carrying 4, with nothing written for ep.
    /// </summary>
    private static void Write(AdventureExplorationData model, ProtoWriter dest)
    {
        // The exact type comparison makes an instance of any subclass fail through
        // ThrowUnexpectedSubtype, instead of being written with only the base fields.
        if (model.GetType() != typeof(AdventureExplorationData)) ThrowUnexpectedSubtype(typeof(AdventureExplorationData), model.GetType());
        int num = model.ep;
        if (num != 0)
        {
            // Field 1 as a varint uses tag byte (1 << 3) | 0 = 8, followed by the value. Under the
            // protobuf encoding, a negative int32 is sign-extended to a ten-byte varint.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        List<AdventureExplorationField> local = model.map;
        // Both a null list and an empty list write nothing, so the reader cannot tell them apart.
        if (local != null)
        {
            foreach (AdventureExplorationField field in local)
            {
                // Each element gets its own header, making field 2 an unpacked repeated message
                // whose stream order is the list order.
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                // StartSubItem reserves the length prefix for the nested message and EndSubItem
                // fills it in, so the two must stay paired around the element's own Write.
                SubItemToken token = ProtoWriter.StartSubItem(field, dest);
                Write(field, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        int position = model.position;
        if (position != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(position, dest);
        }
    }
    /// <summary>
    /// Reads ep (field 1), the map entries (repeated field 2) and position (field 3) in whatever
    /// order they arrive, skipping other fields. It returns the passed model, or a new one when
    /// null was passed.
    /// </summary>
    private static AdventureExplorationData Read(AdventureExplorationData model, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (model == null)
                    {
                        AdventureExplorationData local = new AdventureExplorationData();
                        ProtoReader.NoteObject(local, source);
                        model = local;
                    }
                    {
                        int local1 = source.ReadInt32();
                        model.ep = local1;
                        break;
                    }
                case 2:
                    if (model == null)
                    {
                        AdventureExplorationData local2 = new AdventureExplorationData();
                        ProtoReader.NoteObject(local2, source);
                        model = local2;
                    }
                    // local4 keeps the list the model already had, so after reading the code can
                    // tell whether a new list was created.
                    List<AdventureExplorationField> local3 = model.map;
                    List<AdventureExplorationField> local4 = local3;
                    // A missing list is replaced by a new one. An existing list is appended to and
                    // never cleared, so merging into a populated model keeps its earlier entries.
                    if (local3 == null) local3 = new List<AdventureExplorationField>();
                    // num3 is 2 here, and the loop keeps consuming elements while the very next
                    // header is again field 2.
                    int num3 = source.FieldNumber;
                    do
                    {
                        List<AdventureExplorationField> list = local3;
                        SubItemToken token1 = ProtoReader.StartSubItem(source);
                        // Each element is read from null into a fresh object; an existing entry is
                        // never reused.
                        AdventureExplorationField local5 = Read((AdventureExplorationField)null, source);
                        ProtoReader.EndSubItem(token1, source);
                        list.Add(local5);
                    }
                    while (source.TryReadFieldHeader(num3));
                    // Only a newly created list has to be stored back. For example, a null map
                    // followed by three adjacent entries gives a new three-item list assigned to
                    // map. A map already holding two entries grows to five in place, and item
                    // stays null.
                    List<AdventureExplorationField> item = local4 == local3 ? null : local3;
                    if (item != null)
                    {
                        model.map = item;
                    }
                    break;
                case 3:
                    if (model == null)
                    {
                        AdventureExplorationData local6 = new AdventureExplorationData();
                        ProtoReader.NoteObject(local6, source);
                        model = local6;
                    }
                    {
                        int local7 = source.ReadInt32();
                        model.position = local7;
                        break;
                    }
                default:
                    if (model == null)
                    {
                        AdventureExplorationData local8 = new AdventureExplorationData();
                        ProtoReader.NoteObject(local8, source);
                        model = local8;
                    }
                    source.SkipField();
                    break;
            }
        }
        if (model == null)
        {
            AdventureExplorationData local9 = new AdventureExplorationData();
            ProtoReader.NoteObject(local9, source);
            model = local9;
        }
        return model;
    }
    /// <summary>
    /// Writes scalar fields 1, 2 and 13 and optional sub-messages 3, 4, 5, 11, 12 and 1000 in
    /// ascending field-number order. Each sub-message is written only when non-null and is
    /// delegated to its own type's Write inside a length-prefixed sub-item.
    /// </summary>
    private static void Write(AdventureResult model, ProtoWriter dest)
    {
        // Any subclass of AdventureResult is refused here before any byte is written.
        if (model.GetType() != typeof(AdventureResult)) ThrowUnexpectedSubtype(typeof(AdventureResult), model.GetType());
        int state = model.state;
        if (state != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(state, dest);
        }
        int nextState = model.nextState;
        if (nextState != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(nextState, dest);
        }
        // Nothing here makes battle, trade and exploration exclusive; every one that is non-null
        // gets written.
        AdventureBattleResult battle = model.battle;
        if (battle != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(battle, dest);
            Write(battle, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        AdventureTradeResult trade = model.trade;
        if (trade != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(trade, dest);
            Write(trade, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        AdventureExplorationResult exploration = model.exploration;
        if (exploration != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(exploration, dest);
            Write(exploration, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        GeneralSkillResult generalSkillResult = model.generalSkillResult;
        if (generalSkillResult != null)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(generalSkillResult, dest);
            Write(generalSkillResult, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        // bardSkillResult has type WheelResult, so it goes through the WheelResult writer defined
        // below under field 12.
        WheelResult bardSkillResult = model.bardSkillResult;
        if (bardSkillResult != null)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(bardSkillResult, dest);
            Write(bardSkillResult, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        // An activatedSkillIndex of 0 is omitted, so a reader sees an index of 0 and an absent
        // index the same way.
        int activatedSkillIndex = model.activatedSkillIndex;
        if (activatedSkillIndex != 0)
        {
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
            ProtoWriter.WriteInt32(activatedSkillIndex, dest);
        }
        Response response = model.response;
        if (response != null)
        {
            // The tag for field 1000 is (1000 << 3) | 2 = 8002, which needs two varint bytes
            // instead of the one byte used by fields 1 to 13.
            ProtoWriter.WriteFieldHeader(1000, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(response, dest);
            Write(response, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
    }
    /// <summary>
    /// Reads an AdventureResult field by field. Each sub-message field is merged into the object
    /// the model already holds, because the current value is passed into the nested Read.
    /// </summary>
    private static AdventureResult Read(AdventureResult model, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (model == null)
                    {
                        AdventureResult local = new AdventureResult();
                        ProtoReader.NoteObject(local, source);
                        model = local;
                    }
                    {
                        int local1 = source.ReadInt32();
                        model.state = local1;
                        break;
                    }
                case 2:
                    if (model == null)
                    {
                        AdventureResult local2 = new AdventureResult();
                        ProtoReader.NoteObject(local2, source);
                        model = local2;
                    }
                    {
                        int local3 = source.ReadInt32();
                        model.nextState = local3;
                        break;
                    }
                case 3:
                    if (model == null)
                    {
                        AdventureResult local4 = new AdventureResult();
                        ProtoReader.NoteObject(local4, source);
                        model = local4;
                    }
                    {
                        // Passing the current battle means that repeated occurrences of field 3
                        // merge into one object rather than the last one replacing the earlier
                        // ones.
                        AdventureBattleResult local5 = model.battle;
                        SubItemToken token1 = ProtoReader.StartSubItem(source);
                        AdventureBattleResult local6 = Read(local5, source);
                        ProtoReader.EndSubItem(token1, source);
                        AdventureBattleResult item = local6;
                        // Assigning back matters when battle was null and the nested Read created
                        // the object.
                        if (item != null)
                        {
                            model.battle = item;
                        }
                        break;
                    }
                case 4:
                    if (model == null)
                    {
                        AdventureResult local8 = new AdventureResult();
                        ProtoReader.NoteObject(local8, source);
                        model = local8;
                    }
                    {
                        AdventureTradeResult local9 = model.trade;
                        SubItemToken token2 = ProtoReader.StartSubItem(source);
                        AdventureTradeResult local10 = Read(local9, source);
                        ProtoReader.EndSubItem(token2, source);
                        AdventureTradeResult item2 = local10;
                        if (item2 != null)
                        {
                            model.trade = item2;
                        }
                        break;
                    }
                case 5:
                    if (model == null)
                    {
                        AdventureResult local12 = new AdventureResult();
                        ProtoReader.NoteObject(local12, source);
                        model = local12;
                    }
                    {
                        AdventureExplorationResult local13 = model.exploration;
                        SubItemToken token3 = ProtoReader.StartSubItem(source);
                        AdventureExplorationResult local14 = Read(local13, source);
                        ProtoReader.EndSubItem(token3, source);
                        AdventureExplorationResult item3 = local14;
                        if (item3 != null)
                        {
                            model.exploration = item3;
                        }
                        break;
                    }
                // Field numbers jump from 5 to 11; any number in between falls to the default case
                // and is skipped.
                case 11:
                    if (model == null)
                    {
                        AdventureResult local16 = new AdventureResult();
                        ProtoReader.NoteObject(local16, source);
                        model = local16;
                    }
                    {
                        GeneralSkillResult local17 = model.generalSkillResult;
                        SubItemToken token4 = ProtoReader.StartSubItem(source);
                        GeneralSkillResult local18 = Read(local17, source);
                        ProtoReader.EndSubItem(token4, source);
                        GeneralSkillResult item4 = local18;
                        if (item4 != null)
                        {
                            model.generalSkillResult = item4;
                        }
                        break;
                    }
                case 12:
                    if (model == null)
                    {
                        AdventureResult local20 = new AdventureResult();
                        ProtoReader.NoteObject(local20, source);
                        model = local20;
                    }
                    {
                        WheelResult local21 = model.bardSkillResult;
                        SubItemToken token5 = ProtoReader.StartSubItem(source);
                        // The WheelResult overload below handles this field, so bardSkillResult
                        // ends up as a WheelResult holding a Wheel and a selection.
                        WheelResult local22 = Read(local21, source);
                        ProtoReader.EndSubItem(token5, source);
                        WheelResult item5 = local22;
                        if (item5 != null)
                        {
                            model.bardSkillResult = item5;
                        }
                        break;
                    }
                case 13:
                    if (model == null)
                    {
                        AdventureResult local24 = new AdventureResult();
                        ProtoReader.NoteObject(local24, source);
                        model = local24;
                    }
                    {
                        int local25 = source.ReadInt32();
                        model.activatedSkillIndex = local25;
                        break;
                    }
                // Field 1000 carries the Response sub-message, merged into any existing response
                // the same way as the other sub-messages.
                case 1000:
                    if (model == null)
                    {
                        AdventureResult local26 = new AdventureResult();
                        ProtoReader.NoteObject(local26, source);
                        model = local26;
                    }
                    {
                        Response local27 = model.response;
                        SubItemToken token6 = ProtoReader.StartSubItem(source);
                        Response local28 = Read(local27, source);
                        ProtoReader.EndSubItem(token6, source);
                        Response item6 = local28;
                        if (item6 != null)
                        {
                            model.response = item6;
                        }
                        break;
                    }
                // Unknown fields, including numbers 6 to 10, are skipped, and the model is still
                // created so the method never returns null.
                default:
                    if (model == null)
                    {
                        AdventureResult local30 = new AdventureResult();
                        ProtoReader.NoteObject(local30, source);
                        model = local30;
                    }
                    source.SkipField();
                    break;
            }
        }
        // A null model with an empty stream still yields a default AdventureResult with every
        // sub-message left null.
        if (model == null)
        {
            AdventureResult local31 = new AdventureResult();
            ProtoReader.NoteObject(local31, source);
            model = local31;
        }
        return model;
    }
    /// <summary>
    /// Writes the wheel as field 1, selected as field 2 and the response as field 1000. A selected
    /// value of 0 is not written, so on read it cannot be told apart from an absent field 2.
    /// </summary>
    private static void Write(WheelResult model, ProtoWriter dest)
    {
        // The exact type check rejects subclasses of WheelResult through ThrowUnexpectedSubtype.
        if (model.GetType() != typeof(WheelResult))
            ThrowUnexpectedSubtype(typeof(WheelResult), model.GetType());

        Wheel wheel = model.wheel;
        if (wheel != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            // The Wheel and its slots are nested one level deeper, each inside its own
            // length-prefixed sub-item.
            SubItemToken token1 = ProtoWriter.StartSubItem(wheel, dest);
            Write(wheel, dest);
            ProtoWriter.EndSubItem(token1, dest);
        }

        int selected = model.selected;
        if (selected != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(selected, dest);
        }

        Response response = model.response;
        if (response != null)
        {
            ProtoWriter.WriteFieldHeader(1000, WireType.String, dest);
            SubItemToken token2 = ProtoWriter.StartSubItem(response, dest);
            Write(response, dest);
            ProtoWriter.EndSubItem(token2, dest);
        }
    }
    /// <summary>
    /// Mirrors the WheelResult writer. Field 1 merges into the existing Wheel through Read(Wheel),
    /// field 2 overwrites selected, and field 1000 merges into the existing Response.
    /// </summary>
    private static WheelResult Read(WheelResult model, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (model == null)
                    {
                        WheelResult local1 = new WheelResult();
                        ProtoReader.NoteObject(local1, source);
                        model = local1;
                    }
                    {
                        Wheel local2 = model.wheel;
                        SubItemToken token1 = ProtoReader.StartSubItem(source);
                        // Read(Wheel) always returns an instance, so after this case model.wheel
                        // is non-null even when the sub-message was empty.
                        Wheel local3 = Read(local2, source);
                        ProtoReader.EndSubItem(token1, source);
                        Wheel item = local3;
                        if (item != null)
                        {
                            model.wheel = item;
                        }
                        break;
                    }
                case 2:
                    if (model == null)
                    {
                        WheelResult local5 = new WheelResult();
                        ProtoReader.NoteObject(local5, source);
                        model = local5;
                    }
                    {
                        // A later field 2 in the same message overwrites an earlier one, so only
                        // the last selected value is kept.
                        int local6 = source.ReadInt32();
                        model.selected = local6;
                        break;
                    }
                case 1000:
                    if (model == null)
                    {
                        WheelResult local7 = new WheelResult();
                        ProtoReader.NoteObject(local7, source);
                        model = local7;
                    }
                    {
                        Response local8 = model.response;
                        SubItemToken token2 = ProtoReader.StartSubItem(source);
                        Response local9 = Read(local8, source);
                        ProtoReader.EndSubItem(token2, source);
                        Response item2 = local9;
                        if (item2 != null)
                        {
                            model.response = item2;
                        }
                        break;
                    }
                // Fields other than 1, 2 and 1000 are skipped after making sure the model exists.
                default:
                    if (model == null)
                    {
                        WheelResult local11 = new WheelResult();
                        ProtoReader.NoteObject(local11, source);
                        model = local11;
                    }
                    source.SkipField();
                    break;
            }
        }
        // Reached with a null model only when no field at all was read.
        if (model == null)
        {
            WheelResult local12 = new WheelResult();
            ProtoReader.NoteObject(local12, source);
            model = local12;
        }
        return model;
    }
    /// <summary>
    /// Writes id as field 1 when non-zero, then each slot as a repeated field-2 sub-message in list
    /// order. A wheel with three slots produces three field-2 entries.
    /// </summary>
    private static void Write(Wheel model, ProtoWriter dest)
    {
        // Subclass instances of Wheel are rejected before any output is produced.
        if (model.GetType() != typeof(Wheel)) ThrowUnexpectedSubtype(typeof(Wheel), model.GetType());
        int id = model.id;
        if (id != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(id, dest);
        }
        List<WheelSlot> local = model.slots;
        // A null slots list is skipped entirely, and an empty one writes no entries either.
        if (local != null)
        {
            foreach (WheelSlot slot in local)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(slot, dest);
                // Each slot is delegated to the WheelSlot writer below, between its own
                // StartSubItem and EndSubItem.
                Write(slot, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
    }
    /// <summary>
    /// Reads id (field 1) and the slots (repeated field 2). It returns the passed Wheel, or a new
    /// one when null was passed or no fields were present.
    /// </summary>
    private static Wheel Read(Wheel model, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (model == null)
                    {
                        Wheel local = new Wheel();
                        ProtoReader.NoteObject(local, source);
                        model = local;
                    }
                    {
                        int local1 = source.ReadInt32();
                        model.id = local1;
                        break;
                    }
                case 2:
                    if (model == null)
                    {
                        Wheel local2 = new Wheel();
                        ProtoReader.NoteObject(local2, source);
                        model = local2;
                    }
                    // This uses the same list-merging scheme as AdventureExplorationData.map: an
                    // existing slots list is appended to and kept, while a null one is replaced by
                    // a new list.
                    List<WheelSlot> local3 = model.slots;
                    List<WheelSlot> local4 = local3;
                    if (local3 == null) local3 = new List<WheelSlot>();
                    int num3 = source.FieldNumber;
                    do
                    {
                        List<WheelSlot> list = local3;
                        SubItemToken token1 = ProtoReader.StartSubItem(source);
                        // Each slot is built by the WheelSlot Read below, starting from null, so
                        // every entry is a new non-null object.
                        WheelSlot local5 = Read((WheelSlot)null, source);
                        ProtoReader.EndSubItem(token1, source);
                        list.Add(local5);
                    }
                    while (source.TryReadFieldHeader(num3));
                    // The list is stored only when it was created here. An existing list has
                    // already received the new slots in place.
                    List<WheelSlot> item = local4 == local3 ? null : local3;
                    if (item != null)
                    {
                        model.slots = item;
                    }
                    break;
                // Unknown field numbers are skipped after making sure the model exists.
                default:
                    if (model == null)
                    {
                        Wheel local6 = new Wheel();
                        ProtoReader.NoteObject(local6, source);
                        model = local6;
                    }
                    source.SkipField();
                    break;
            }
        }
        if (model == null)
        {
            Wheel local7 = new Wheel();
            ProtoReader.NoteObject(local7, source);
            model = local7;
        }
        return model;
    }
    /// <summary>
    /// Writes type (field 1), value as a Goods sub-message (field 2), multi (field 3) and rate
    /// (field 4). Zero integers and a null value are left out.
    /// </summary>
    private static void Write(WheelSlot model, ProtoWriter dest)
    {
        if (model.GetType() != typeof(WheelSlot)) ThrowUnexpectedSubtype(typeof(WheelSlot), model.GetType());
        int type = model.type;
        if (type != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(type, dest);
        }
        // The Goods sub-message goes through that type's own Write inside a length-prefixed
        // sub-item.
        Goods goods = model.value;
        if (goods != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(goods, dest);
            Write(goods, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        int multi = model.multi;
        if (multi != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(multi, dest);
        }
        // A rate of 0 is omitted, so on read it cannot be told apart from a slot that never had a
        // rate.
        int rate = model.rate;
        if (rate != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(rate, dest);
        }
    }
    /// <summary>
    /// Reads a WheelSlot's type, value, multi and rate in any order, skipping unknown fields, and
    /// returns a non-null slot.
    /// </summary>
    private static WheelSlot Read(WheelSlot model, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (model == null)
                    {
                        WheelSlot local = new WheelSlot();
                        ProtoReader.NoteObject(local, source);
                        model = local;
                    }
                    {
                        int local1 = source.ReadInt32();
                        model.type = local1;
                        break;
                    }
                case 2:
                    if (model == null)
                    {
                        WheelSlot local2 = new WheelSlot();
                        ProtoReader.NoteObject(local2, source);
                        model = local2;
                    }
                    {
                        // The current Goods is passed in, so repeated occurrences of field 2 merge
                        // into one object.
                        Goods local3 = model.value;
                        SubItemToken token1 = ProtoReader.StartSubItem(source);
                        Goods local4 = Read(local3, source);
                        ProtoReader.EndSubItem(token1, source);
                        Goods item = local4;
                        // The returned Goods is stored back, which matters when value was null
                        // before this field.
                        if (item != null)
                        {
                            model.value = item;
                        }
                        break;
                    }
                case 3:
                    if (model == null)
                    {
                        WheelSlot local5 = new WheelSlot();
                        ProtoReader.NoteObject(local5, source);
                        model = local5;
                    }
                    {
                        int local6 = source.ReadInt32();
                        model.multi = local6;
                        break;
                    }
                case 4:
                    if (model == null)
                    {
                        WheelSlot local7 = new WheelSlot();
                        ProtoReader.NoteObject(local7, source);
                        model = local7;
                    }
                    {
                        // Integer fields are overwritten, so when a field repeats the last
                        // occurrence wins.
                        int local8 = source.ReadInt32();
                        model.rate = local8;
                        break;
                    }
                default:
                    if (model == null)
                    {
                        WheelSlot local9 = new WheelSlot();
                        ProtoReader.NoteObject(local9, source);
                        model = local9;
                    }
                    source.SkipField();
                    break;
            }
        }
        // With an empty sub-item the slot comes back with default values: zero integers and a null
        // value.
        if (model == null)
        {
            WheelSlot local10 = new WheelSlot();
            ProtoReader.NoteObject(local10, source);
            model = local10;
        }
        return model;
    }
    /// <summary>
    /// Writes id, type and remain as varint fields 1 to 3, and the flags isActive and used as
    /// fields 4 and 5. A false flag is omitted, just like a zero integer.
    /// </summary>
    private static void Write(SkillStatus model, ProtoWriter dest)
    {
        // An instance of any subclass of SkillStatus is refused through ThrowUnexpectedSubtype.
        if (model.GetType() != typeof(SkillStatus)) ThrowUnexpectedSubtype(typeof(SkillStatus), model.GetType());
        int id = model.id;
        if (id != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(id, dest);
        }
        int type = model.type;
        if (type != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(type, dest);
        }
        // A remain of 0 is not written, so a reader leaves its own default for that field.
        int remain = model.remain;
        if (remain != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(remain, dest);
        }
        bool isActive = model.isActive;
        // WriteBoolean is reached only with true, so field 4 always carries the value 1 when
        // present.
        if (isActive)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(isActive, dest);
        }
        bool used = model.used;
        // The used flag follows the same rule: field 5 appears only when it is true.
        if (used)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(used, dest);
        }
    }
}
