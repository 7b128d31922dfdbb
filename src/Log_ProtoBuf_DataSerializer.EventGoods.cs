public sealed partial class Log_ProtoBuf_DataSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Reads one Event message, merging into obj when a caller passes an existing instance and
    /// creating one otherwise. ReadFieldHeader returns a positive field number for each field and 0
    /// at the end of the current message, which ends the loop. Nested fields recurse into the Read
    /// overload picked by the static type of the old value.
    /// </summary>
    private static global::Log_ProtoBuf_Data.Event Read(global::Log_ProtoBuf_Data.Event obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    // Every case creates the Event lazily and hands it to NoteObject, so the
                    // reader is told of the instance before any of its fields are filled. Later
                    // fields find obj non-null and reuse it.
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Event(), reader);
                    // Scalar fields overwrite, so if field 1 appears twice the last value read
                    // wins.
                    obj.issuedAt = reader.ReadInt64();
                    break;
                case 2:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Event(), reader);
                    obj.type = reader.ReadInt32();
                    break;
                case 3:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Event(), reader);
                    // The current condition is passed into the nested Read, so a second occurrence
                    // of field 3 merges into the object already built rather than replacing it.
                    var oldVal59 = obj.condition;
                    // StartSubItem opens the length-prefixed region of the nested message and
                    // EndSubItem closes it. The pair must wrap the nested Read so the inner loop
                    // sees 0 at the nested message's end and this loop resumes at the parent's
                    // next field.
                    var token59 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    var newVal59 = global::Log_ProtoBuf_DataSerializer.Read(oldVal59, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token59, reader);
                    // A null result leaves the existing value alone. A non-null result is
                    // assigned, which changes nothing when the nested Read merged into oldVal59
                    // and returned that same instance.
                    if (!(newVal59 is null))
                    {
                        obj.condition = newVal59;
                    }
                    break;
                case 4:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Event(), reader);
                    // Fields 4, 5 and 6 follow the same merge pattern as field 3, each with its
                    // own member as the merge target.
                    var oldVal14 = obj.delivery;
                    var token14 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    var newVal14 = global::Log_ProtoBuf_DataSerializer.Read(oldVal14, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token14, reader);
                    if (!(newVal14 is null))
                    {
                        obj.delivery = newVal14;
                    }
                    break;
                case 5:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Event(), reader);
                    var oldVal15 = obj.sailBack;
                    var token15 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    var newVal15 = global::Log_ProtoBuf_DataSerializer.Read(oldVal15, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token15, reader);
                    if (!(newVal15 is null))
                    {
                        obj.sailBack = newVal15;
                    }
                    break;
                case 6:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Event(), reader);
                    var oldVal16 = obj.summary;
                    var token16 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    var newVal16 = global::Log_ProtoBuf_DataSerializer.Read(oldVal16, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token16, reader);
                    if (!(newVal16 is null))
                    {
                        obj.summary = newVal16;
                    }
                    break;
                // Field 1000 carries response; EventList, Goods and PurchaseItem also use 1000 for
                // their response field, kept apart from the low field numbers.
                case 1000:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Event(), reader);
                    var oldVal60 = obj.response;
                    var token60 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    var newVal60 = global::Log_ProtoBuf_DataSerializer.Read(oldVal60, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token60, reader);
                    if (!(newVal60 is null))
                    {
                        obj.response = newVal60;
                    }
                    break;
                // Unknown field numbers are skipped whole, so data holding fields this reader does
                // not know still reads. The object is still created, so a message with only
                // unknown fields yields a non-null Event.
                default:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Event(), reader);
                    reader.SkipField();
                    break;
            }
        }

        // An empty message, where the first ReadFieldHeader returns 0, still returns a fresh Event
        // rather than null when obj came in null.
        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Event(), reader);
        return obj;
    }

    /// <summary>
    /// Writes an EventList in ascending field order: each event as a repeated field 1, then
    /// response as field 1000.
    /// </summary>
    private static void Write(global::Log_ProtoBuf_Data.EventList item, global::ProtoBuf.ProtoWriter writer)
    {
        // Only the exact EventList type is accepted; a derived instance throws here because this
        // writer emits only the fields of EventList itself.
        if (item.GetType() != typeof(global::Log_ProtoBuf_Data.EventList)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.EventList), item.GetType());

        // A null events list writes nothing for field 1, and reading such data leaves obj.events
        // untouched, which is null on a fresh object.
        if (!(item.events is null))
        {
            foreach (var subItem in item.events)
            {
                // Each element gets its own header and length-prefixed body, so three events
                // produce three field-1 entries. This is the layout the do-while in the EventList
                // Read consumes.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                // StartSubItem returns the state that EndSubItem needs to finish the length
                // prefix, so the nested Write must run between the two calls.
                var state = global::ProtoBuf.ProtoWriter.StartSubItem(subItem, writer);
                global::Log_ProtoBuf_DataSerializer.Write(subItem, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(state, writer);
            }
        }

        // response is written last under field 1000, matching the case 1000 in each Read.
        if (!(item.response is null))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1000, global::ProtoBuf.WireType.String, writer);
            var state = global::ProtoBuf.ProtoWriter.StartSubItem(item.response, writer);
            global::Log_ProtoBuf_DataSerializer.Write(item.response, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(state, writer);
        }
    }

    /// <summary>
    /// Reads an EventList, merging into obj when one is given; repeated events are appended to any
    /// list already present.
    /// </summary>
    private static global::Log_ProtoBuf_Data.EventList Read(global::Log_ProtoBuf_Data.EventList obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.EventList(), reader);
                    var oldVal43 = obj.events;
                    // An existing list is appended to, not cleared. Reading into an EventList that
                    // already holds two events, from a stream with three, leaves five.
                    var newVal43 = oldVal43 ?? new global::System.Collections.Generic.List<global::Log_ProtoBuf_Data.Event>();
                    // The number of the header just read is saved so TryReadFieldHeader continues
                    // the loop only while the next header has that same number. For any other
                    // field it returns false and leaves that header for the outer switch. For
                    // example, with headers 1, 1, 1000, 1, the do-while reads the first two events
                    // and case 1000 reads response. The last field 1 then re-enters this case with
                    // oldVal43 now set, and its event is appended to the same list.
                    int fieldNumber43 = reader.FieldNumber;
                    do
                    {
                        var token43 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each element is read into a fresh Event; the cast of null to Event
                        // selects the Event overload of Read.
                        var subItem = global::Log_ProtoBuf_DataSerializer.Read((global::Log_ProtoBuf_Data.Event)null, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token43, reader);
                        newVal43.Add(subItem);
                    } while (reader.TryReadFieldHeader(fieldNumber43));
                    // The field is assigned only when a new list was created; an existing list was
                    // already filled in place.
                    if (!object.ReferenceEquals(oldVal43, newVal43))
                        obj.events = newVal43;
                    break;
                case 1000:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.EventList(), reader);
                    var oldVal44 = obj.response;
                    var token44 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    var newVal44 = global::Log_ProtoBuf_DataSerializer.Read(oldVal44, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token44, reader);
                    if (!(newVal44 is null))
                    {
                        obj.response = newVal44;
                    }
                    break;
                default:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.EventList(), reader);
                    reader.SkipField();
                    break;
            }
        }

        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.EventList(), reader);
        return obj;
    }

    /// <summary>
    /// Writes Goods in ascending field order: gold, the three int-to-int maps items, artifacts and
    /// heroes, then honor, diamond and response.
    /// </summary>
    private static void Write(global::Log_ProtoBuf_Data.Goods item, global::ProtoBuf.ProtoWriter writer)
    {
        if (item.GetType() != typeof(global::Log_ProtoBuf_Data.Goods)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.Goods), item.GetType());

        // Zero is treated as absent and is not written. A gold of 0 therefore reads back as
        // whatever the target Goods already holds, which is 0 on a fresh object. Negative values
        // are written, taking ten bytes as a plain Int64 varint.
        if (item.gold != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(item.gold, writer);
        }

        if (!(item.items is null))
        {
            // Each dictionary entry becomes one field-2 entry holding a nested key/value message,
            // so a map with 3 pairs yields three field-2 entries.
            foreach (var subItem in item.items)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                // Map entries pass null to StartSubItem, while the other nested writes pass the
                // object; each entry here is a KeyValuePair struct, not an object reference.
                var state = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                global::Log_ProtoBuf_DataSerializer.Write(subItem, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(state, writer);
            }
        }

        if (!(item.artifacts is null))
        {
            foreach (var subItem in item.artifacts)
            {
                // artifacts and heroes repeat the items layout under fields 3 and 4.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                var state = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                global::Log_ProtoBuf_DataSerializer.Write(subItem, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(state, writer);
            }
        }

        if (!(item.heroes is null))
        {
            foreach (var subItem in item.heroes)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                var state = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                global::Log_ProtoBuf_DataSerializer.Write(subItem, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(state, writer);
            }
        }

        // honor and diamond follow the same rule as gold: they are written only when nonzero.
        if (item.honor != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(item.honor, writer);
        }

        if (item.diamond != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(item.diamond, writer);
        }

        if (!(item.response is null))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1000, global::ProtoBuf.WireType.String, writer);
            var state = global::ProtoBuf.ProtoWriter.StartSubItem(item.response, writer);
            global::Log_ProtoBuf_DataSerializer.Write(item.response, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(state, writer);
        }
    }

    /// <summary>
    /// Reads Goods, merging into obj when one is given; scalar fields overwrite and the three maps
    /// receive added entries.
    /// </summary>
    private static global::Log_ProtoBuf_Data.Goods Read(global::Log_ProtoBuf_Data.Goods obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Goods(), reader);
                    obj.gold = reader.ReadInt64();
                    break;
                case 2:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Goods(), reader);
                    var oldVal48 = obj.items;
                    // An existing dictionary is added to in place; a new one is created only when
                    // items was null.
                    var newVal48 = oldVal48 ?? new global::System.Collections.Generic.Dictionary<int, int>();
                    int fieldNumber48 = reader.FieldNumber;
                    // Adding through ICollection<KeyValuePair<int,int>>.Add throws
                    // ArgumentException when the key is already present. A key repeated in the
                    // stream, or one already in a dictionary being merged into, therefore stops
                    // the read.
                    do
                    {
                        var token48 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each entry is read by the KeyValuePair overload starting from
                        // default(KeyValuePair<int,int>), that is key 0 and value 0.
                        var subItem = global::Log_ProtoBuf_DataSerializer.Read(default(global::System.Collections.Generic.KeyValuePair<int, int>), reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token48, reader);
                        ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<int, int>>)newVal48).Add(subItem);
                    } while (reader.TryReadFieldHeader(fieldNumber48));
                    if (!object.ReferenceEquals(oldVal48, newVal48))
                        obj.items = newVal48;
                    break;
                case 3:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Goods(), reader);
                    // artifacts (field 3) and heroes (field 4) are read the same way as items,
                    // each loop using its own saved field number.
                    var oldVal49 = obj.artifacts;
                    var newVal49 = oldVal49 ?? new global::System.Collections.Generic.Dictionary<int, int>();
                    int fieldNumber49 = reader.FieldNumber;
                    do
                    {
                        var token49 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        var subItem = global::Log_ProtoBuf_DataSerializer.Read(default(global::System.Collections.Generic.KeyValuePair<int, int>), reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token49, reader);
                        ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<int, int>>)newVal49).Add(subItem);
                    } while (reader.TryReadFieldHeader(fieldNumber49));
                    if (!object.ReferenceEquals(oldVal49, newVal49))
                        obj.artifacts = newVal49;
                    break;
                case 4:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Goods(), reader);
                    var oldVal50 = obj.heroes;
                    var newVal50 = oldVal50 ?? new global::System.Collections.Generic.Dictionary<int, int>();
                    int fieldNumber50 = reader.FieldNumber;
                    do
                    {
                        var token50 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        var subItem = global::Log_ProtoBuf_DataSerializer.Read(default(global::System.Collections.Generic.KeyValuePair<int, int>), reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token50, reader);
                        ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<int, int>>)newVal50).Add(subItem);
                    } while (reader.TryReadFieldHeader(fieldNumber50));
                    if (!object.ReferenceEquals(oldVal50, newVal50))
                        obj.heroes = newVal50;
                    break;
                case 5:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Goods(), reader);
                    // honor and diamond overwrite like gold, so the last occurrence in the stream
                    // wins.
                    obj.honor = reader.ReadInt64();
                    break;
                case 6:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Goods(), reader);
                    obj.diamond = reader.ReadInt64();
                    break;
                case 1000:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Goods(), reader);
                    var oldVal44 = obj.response;
                    var token44 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    var newVal44 = global::Log_ProtoBuf_DataSerializer.Read(oldVal44, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token44, reader);
                    if (!(newVal44 is null))
                    {
                        obj.response = newVal44;
                    }
                    break;
                default:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Goods(), reader);
                    reader.SkipField();
                    break;
            }
        }

        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Goods(), reader);
        return obj;
    }

    /// <summary>
    /// Writes PurchaseConditionBonus: conditionType as field 1, conditionValue as 2, description as
    /// 11 and goods as 12.
    /// </summary>
    private static void Write(global::Log_ProtoBuf_Data.PurchaseConditionBonus item, global::ProtoBuf.ProtoWriter writer)
    {
        if (item.GetType() != typeof(global::Log_ProtoBuf_Data.PurchaseConditionBonus)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.PurchaseConditionBonus), item.GetType());

        // None is the default and is not written; any other named value is written as its int.
        if (item.conditionType != global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType.None)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (item.conditionType)
            {
                case global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType.None:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType.None, writer);
                    break;
                case global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType.FirstPurchaseInStore:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType.FirstPurchaseInStore, writer);
                    break;
                case global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType.NThPurchaseForItem:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType.NThPurchaseForItem, writer);
                    break;
                // A value outside the three named members, such as one cast from an arbitrary int,
                // throws here instead of writing a number the Read side would reject.
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, item.conditionType);
                    break;
            }
        }

        if (item.conditionValue != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(item.conditionValue, writer);
        }

        // A null description is omitted, while an empty string is still written as a zero-length
        // field.
        if (!(item.description is null))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(item.description, writer);
        }

        if (!(item.goods is null))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, writer);
            // goods is written as a nested message using the Goods writer above.
            var state = global::ProtoBuf.ProtoWriter.StartSubItem(item.goods, writer);
            global::Log_ProtoBuf_DataSerializer.Write(item.goods, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(state, writer);
        }
    }

    /// <summary>
    /// Reads a PurchaseConditionBonus, merging into obj when one is given.
    /// </summary>
    private static global::Log_ProtoBuf_Data.PurchaseConditionBonus Read(global::Log_ProtoBuf_Data.PurchaseConditionBonus obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.PurchaseConditionBonus(), reader);
                    // newVal18 starts at the default None and is replaced by the switch below.
                    global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType newVal18 = default(global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType);
                    int rawVal18 = reader.ReadInt32();
                    // The raw number is mapped explicitly: 0 to None, 1 to FirstPurchaseInStore, 2 to
                    // NThPurchaseForItem. Adding an enum member needs a matching case here and
                    // in Write.
                    switch (rawVal18)
                    {
                        case 0:
                            newVal18 = global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType.None;
                            break;
                        case 1:
                            newVal18 = global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType.FirstPurchaseInStore;
                            break;
                        case 2:
                            newVal18 = global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType.NThPurchaseForItem;
                            break;
                        default:
                            // An unmapped raw number such as 3 goes to ThrowEnumException instead
                            // of being stored in conditionType.
                            reader.ThrowEnumException(typeof(global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType), rawVal18);
                            break;
                    }
                    obj.conditionType = newVal18;
                    break;
                case 2:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.PurchaseConditionBonus(), reader);
                    obj.conditionValue = reader.ReadInt64();
                    break;
                case 11:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.PurchaseConditionBonus(), reader);
                    // A null string from the reader leaves description unchanged.
                    var newVal19 = reader.ReadString();
                    if (!(newVal19 is null))
                    {
                        obj.description = newVal19;
                    }
                    break;
                case 12:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.PurchaseConditionBonus(), reader);
                    var oldVal45 = obj.goods;
                    var token45 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    // goods is merged into any Goods already present, so its maps collect entries
                    // across repeated field-12 occurrences.
                    var newVal45 = global::Log_ProtoBuf_DataSerializer.Read(oldVal45, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token45, reader);
                    if (!(newVal45 is null))
                    {
                        obj.goods = newVal45;
                    }
                    break;
                default:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.PurchaseConditionBonus(), reader);
                    reader.SkipField();
                    break;
            }
        }

        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.PurchaseConditionBonus(), reader);
        return obj;
    }

    /// <summary>
    /// Writes a PurchaseItem in ascending field order, skipping each field at its default: null
    /// strings and objects, false booleans and zero ints.
    /// </summary>
    private static void Write(global::Log_ProtoBuf_Data.PurchaseItem item, global::ProtoBuf.ProtoWriter writer)
    {
        if (item.GetType() != typeof(global::Log_ProtoBuf_Data.PurchaseItem)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.PurchaseItem), item.GetType());

        // A null id is omitted, so the field is absent on the wire rather than written empty.
        if (!(item.id is null))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(item.id, writer);
        }

        if (!(item.goods is null))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            var state = global::ProtoBuf.ProtoWriter.StartSubItem(item.goods, writer);
            global::Log_ProtoBuf_DataSerializer.Write(item.goods, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(state, writer);
        }

        // Booleans are written only when true, so a false activate or isOnetime is omitted.
        if (item.activate != (bool)false)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(item.activate, writer);
        }

        // oneStoreId, vipDuration, location and buyCount are skipped at 0, so on the wire a 0
        // cannot be told apart from a missing field.
        if (item.oneStoreId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(item.oneStoreId, writer);
        }

        if (item.isOnetime != (bool)false)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(item.isOnetime, writer);
        }

        // Each bonus is written as its own field-6 nested message by the PurchaseConditionBonus
        // writer.
        if (!(item.conditionBonuses is null))
        {
            foreach (var subItem in item.conditionBonuses)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                var state = global::ProtoBuf.ProtoWriter.StartSubItem(subItem, writer);
                global::Log_ProtoBuf_DataSerializer.Write(subItem, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(state, writer);
            }
        }

        if (item.vipDuration != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(item.vipDuration, writer);
        }

        // Field numbers jump from 7 to 11, from 14 to 21, and then to 1000. The numbers, not the
        // order of these blocks, identify each value, so they must stay unchanged for existing
        // data to read back.
        if (!(item.description is null))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(item.description, writer);
        }

        if (!(item.icon is null))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(item.icon, writer);
        }

        if (!(item.link is null))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(item.link, writer);
        }

        if (item.location != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(item.location, writer);
        }

        if (item.buyCount != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(item.buyCount, writer);
        }

        // response closes the message under field 1000, the same number the other types use.
        if (!(item.response is null))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1000, global::ProtoBuf.WireType.String, writer);
            var state = global::ProtoBuf.ProtoWriter.StartSubItem(item.response, writer);
            global::Log_ProtoBuf_DataSerializer.Write(item.response, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(state, writer);
        }
    }
}
