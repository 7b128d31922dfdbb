/*
 * Converts trade, build, delivery, sail-back and condition-result records to and from the protobuf
 * wire format, using protobuf-net's low-level ProtoReader and ProtoWriter. Each Write method
 * accepts only the exact runtime type. It writes each non-default scalar as a numbered header
 * followed by its value, and it wraps each nested message in a length-prefixed sub-item: goods,
 * list entries, and the Response under field 1000. Each Read method loops over field headers until
 * the current message or sub-item ends. It creates its target lazily and registers it with
 * NoteObject, merges into any object the caller passed in, and skips field numbers it does not
 * handle. Every nested read or write here sits between a StartSubItem and EndSubItem pair that
 * share a token.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
using System.Collections.Generic;

public sealed partial class Log_ProtoBuf_DataSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Reads fields until ReadFieldHeader returns 0, which happens at the end of the stream or at
    /// the end of the enclosing sub-item, so the caller's StartSubItem sets how far this loop
    /// reads. Fields present in the data overwrite obj's values, and absent fields keep whatever
    /// obj already held. If obj is null, a Trade is created on the first field, or after the loop
    /// if there were no fields, so this method never returns null.
    /// </summary>
    private static Log_ProtoBuf_Data.Trade Read(Log_ProtoBuf_Data.Trade obj, ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                {
                    // Every case repeats this creation because any field can arrive first.
                    // NoteObject registers the new instance with the reader before any of its
                    // fields are filled in.
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.Trade()), source);
                    obj.id = source.ReadInt32(); 
                    break;
                }
                case 2:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.Trade()), source);
                    // list keeps the original reference so the code can later tell whether a new
                    // list was made here. An existing list is appended to in place and keeps its
                    // earlier items.
                    List<int> trade = obj.trade;
                    List<int> list = trade;
                    if (trade == null)
                        trade = new List<int>();   

                    // Repeated ints come in one of two encodings. Any wire type other than String
                    // means one varint per header, and the do-while keeps reading while the next
                    // header has the same field number. For example, headers 2, 2, 2 followed by
                    // header 3 add three values and leave field 3 for the outer loop.
                    if (source.WireType != ProtoBuf.WireType.String)
                    {
                        int fieldNumber = source.FieldNumber;
                        do
                          trade.Add(source.ReadInt32());
                        while (source.TryReadFieldHeader(fieldNumber));
                    }
                    else
                    {
                        // WireType.String is the packed form: one length-prefixed block of
                        // back-to-back varints, read until HasSubValue finds the block exhausted.
                        // EndSubItem then restores the outer message's limit.
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                            trade.Add(source.ReadInt32());
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                    }

                    // Only a list created above is stored back. When obj already had a list, list
                    // becomes null and nothing is assigned, because the values were added to that
                    // same instance.
                    list = ReferenceEquals(list, trade) ? null : trade;
                    if (list != null)
                        obj.trade = list;
                    break;
                }
                case 3:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.Trade()), source);
                    obj.hero = source.ReadInt32();
                    break;
                }
                case 4:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.Trade()), source);
                    // tradeAt is read as a 64-bit value. Reading it as Int32 would not hold values
                    // outside the int range.
                    obj.tradeAt = source.ReadInt64();
                    break;
                }
                // Field 1000 carries a nested Response inside a length-prefixed sub-item. The
                // current response is passed to Read so the incoming data merges into it. The
                // result is stored only when it is non-null.
                case 1000:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.Trade()), source);
                    Log_ProtoBuf_Data.Response response = obj.response;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    Log_ProtoBuf_Data.Response readResponse = Read(response, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    Log_ProtoBuf_Data.Response newResponse = readResponse;
                    if (newResponse != null)
                        obj.response = newResponse;
                    break;
                }
                default:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.Trade()), source);
                    // A field number not listed above is skipped according to its wire type, so
                    // data that carries extra fields still reads through to the end.
                    source.SkipField();
                    break;
                }
            }
        // Reached only when the message had no fields at all, for example a zero-length sub-item.
        // In that case a new Trade with its default values is returned.
        if ((object) obj == null)
          ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.Trade()), source);
        return obj;
    }

    /// <summary>
    /// Writes each trade as its own field 1 entry: a header followed by a length-prefixed body. The
    /// list is therefore encoded as repeated, unpacked messages, which Read(TradeList) consumes in
    /// its do-while. Trades are written in list order, followed by the optional response.
    /// </summary>
    private static void Write(Log_ProtoBuf_Data.TradeList obj, ProtoBuf.ProtoWriter dest)
    {
        // A subclass instance makes ThrowUnexpectedSubtype throw before any bytes for this message
        // reach dest.
        if (obj.GetType() != typeof (Log_ProtoBuf_Data.TradeList))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Log_ProtoBuf_Data.TradeList), obj.GetType());
        List<Log_ProtoBuf_Data.Trade> trades = obj.trades;
        // A null list and an empty list both produce no bytes, so on read, trades keeps whatever
        // value the target TradeList already had.
        if (trades != null)
        {
            foreach (Log_ProtoBuf_Data.Trade item in trades)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                // StartSubItem and EndSubItem bracket the body so the writer can emit its length
                // prefix. The token from each StartSubItem must be handed to the matching
                // EndSubItem on the same writer.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }

        }

        Log_ProtoBuf_Data.Response response = obj.response;
        // Field 1000 is the last field, so this early return on a null response skips nothing
        // else.
        if (response == null)
            return;
        // Field 1000 with wire type String gives the key (1000 << 3) | 2 = 8002, which is written
        // as the two varint bytes 0xC2 0x3E.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1000, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken responseToken = ProtoBuf.ProtoWriter.StartSubItem(response, dest);
        Write(response, dest);
        ProtoBuf.ProtoWriter.EndSubItem(responseToken, dest);
    }

    /// <summary>
    /// Follows the same loop as Read(Trade): it merges into obj when one is given, creates a
    /// TradeList on the first field or after an empty loop, and skips unhandled fields.
    /// </summary>
    private static Log_ProtoBuf_Data.TradeList Read(Log_ProtoBuf_Data.TradeList obj, ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.TradeList()), source);
                    List<Log_ProtoBuf_Data.Trade> trades = obj.trades;
                    List<Log_ProtoBuf_Data.Trade> list = trades;
                    if (trades == null)
                        trades = new List<Log_ProtoBuf_Data.Trade>();
                    // fieldNumber is captured so consecutive field 1 entries are read in one pass.
                    // A field 1 entry that comes after field 1000 re-enters this case and appends
                    // to the list stored on the first pass.
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        ProtoBuf.SubItemToken itemToken = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing null gives each entry its own new Trade rather than merging into
                        // an earlier one. Read(Trade) never returns null, so no null entries are
                        // added.
                        Log_ProtoBuf_Data.Trade item = Read((Log_ProtoBuf_Data.Trade) null, source);
                        ProtoBuf.ProtoReader.EndSubItem(itemToken, source);
                        trades.Add(item);
                    }
                    while (source.TryReadFieldHeader(fieldNumber));
                    // For example, an obj whose trades already holds two entries ends with five
                    // after three more are read, and no assignment is made.
                    list = ReferenceEquals(list, trades) ? null : trades;
                    if (list != null)
                        obj.trades = list;
                    break;
                }
                case 1000:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.TradeList()), source);
                    Log_ProtoBuf_Data.Response response = obj.response;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    // The existing response is merged into, the same way as in Read(Trade).
                    Log_ProtoBuf_Data.Response readResponse = Read(response, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    Log_ProtoBuf_Data.Response newResponse = readResponse;
                    if (newResponse != null)
                        obj.response = newResponse;
                    break;
                }
                default:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.TradeList()), source);
                    source.SkipField();
                    break;
                }
            }
        if ((object) obj == null)
          ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.TradeList()), source);
        return obj;
    }

    /// <summary>
    /// Writes fields 1 to 4 as varints and field 1000 as a nested Response, leaving out any scalar
    /// equal to 0. Read(Build) keeps obj's value for any absent field, so a 0 comes back only if
    /// the target already holds 0.
    /// </summary>
    private static void Write(Log_ProtoBuf_Data.Build obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof (Log_ProtoBuf_Data.Build))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Log_ProtoBuf_Data.Build), obj.GetType());  

        int id = obj.id;
        // For example, id 0 emits no bytes, while id 300 emits the header byte 0x08 (field 1, wire
        // type 0) followed by the varint bytes 0xAC 0x02.
        if (id != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(id, dest);
        }

        int type = obj.type;
        if (type != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            // WriteInt32 writes plain varints without zigzag encoding, so a negative type is
            // sign-extended and takes ten bytes.
            ProtoBuf.ProtoWriter.WriteInt32(type, dest);
        }

        int product = obj.product;
        if (product != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(product, dest);
        }

        long arriveAt = obj.arriveAt;
        // arriveAt is written with WriteInt64 under field 4 and read back with ReadInt64 under
        // field 4 in Read(Build). The two methods must agree on both the field number and the
        // width.
        if (arriveAt != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(arriveAt, dest);
        }

        Log_ProtoBuf_Data.Response response = obj.response;
        if (response == null)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1000, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(response, dest);
        Write(response, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }

    /// <summary>
    /// Reads a Build with the same lazy creation and merge rules as Read(Trade). Each field can
    /// appear more than once, and the last value read wins.
    /// </summary>
    private static Log_ProtoBuf_Data.Build Read(Log_ProtoBuf_Data.Build obj, ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.Build()), source);
                    obj.id = source.ReadInt32();
                    break;
                }
                case 2:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.Build()), source);
                    obj.type = source.ReadInt32();
                    break;
                }
                case 3:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.Build()), source);
                    obj.product = source.ReadInt32();
                    break;
                }
                case 4:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.Build()), source);
                    obj.arriveAt = source.ReadInt64();
                    break;
                }
                case 1000:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.Build()), source);
                    // The existing response is merged into, as in the other readers.
                    Log_ProtoBuf_Data.Response response = obj.response;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    Log_ProtoBuf_Data.Response readResponse = Read(response, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    Log_ProtoBuf_Data.Response newResponse = readResponse;
                    if (newResponse != null)
                        obj.response = newResponse;
                    break;
                }
                default:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.Build()), source);
                    source.SkipField();
                    break;
                }
            }
        if ((object) obj == null)
          ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.Build()), source);
        return obj;
    }

    /// <summary>
    /// Uses the same layout as Write(TradeList): each build becomes a separate field 1 sub-item in
    /// list order, followed by the optional response under field 1000.
    /// </summary>
    private static void Write(Log_ProtoBuf_Data.BuildList obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof (Log_ProtoBuf_Data.BuildList))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Log_ProtoBuf_Data.BuildList), obj.GetType());
        List<Log_ProtoBuf_Data.Build> builds = obj.builds;
        if (builds != null)
        {
            foreach (Log_ProtoBuf_Data.Build item in builds)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }

        Log_ProtoBuf_Data.Response response = obj.response;
        if (response == null)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1000, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken responseToken = ProtoBuf.ProtoWriter.StartSubItem(response, dest);
        Write(response, dest);
        ProtoBuf.ProtoWriter.EndSubItem(responseToken, dest);
    }

    /// <summary>
    /// Reads repeated field 1 entries into the builds list and the optional response from field
    /// 1000, creating the BuildList if needed.
    /// </summary>
    private static Log_ProtoBuf_Data.BuildList Read(Log_ProtoBuf_Data.BuildList obj, ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.BuildList()), source);
                    List<Log_ProtoBuf_Data.Build> builds = obj.builds;
                    List<Log_ProtoBuf_Data.Build> list = builds;
                    if (builds == null)
                        builds = new List<Log_ProtoBuf_Data.Build>();
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        ProtoBuf.SubItemToken itemToken = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each element is decoded into a fresh Build within its own sub-item.
                        // Unhandled fields inside an element are therefore skipped by Read(Build)
                        // and do not disturb this loop.
                        Log_ProtoBuf_Data.Build item = Read((Log_ProtoBuf_Data.Build) null, source);
                        ProtoBuf.ProtoReader.EndSubItem(itemToken, source);
                        builds.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    // A new list is stored only if it was created here. An existing list has
                    // already received the elements in place.
                    list = ReferenceEquals(list, builds) ? null : builds;
                    if (list != null)
                        obj.builds = list;
                    break;
                }
                case 1000:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.BuildList()), source);
                    Log_ProtoBuf_Data.Response response = obj.response;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    Log_ProtoBuf_Data.Response readResponse = Read(response, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    Log_ProtoBuf_Data.Response newResponse = readResponse;
                    if (newResponse != null)
                        obj.response = newResponse;
                    break;
                }
                default:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.BuildList()), source);
                    source.SkipField();
                    break;
                }
            }

        if ((object) obj == null)
          ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.BuildList()), source);
        return obj;
    }

    /// <summary>
    /// Unlike Build, product here is a nested Goods message written as a length-prefixed sub-item
    /// under field 3, not an int. arriveAt is tagged 5, and Read(Delivery) matches on the same
    /// numbers.
    /// </summary>
    private static void Write(Log_ProtoBuf_Data.Delivery obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof (Log_ProtoBuf_Data.Delivery))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Log_ProtoBuf_Data.Delivery), obj.GetType());

        int id = obj.id;
        if (id != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(id, dest);
        }

        int type = obj.type;
        if (type != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(type, dest);
        }

        Log_ProtoBuf_Data.Goods product = obj.product;
        if (product != null)
        {
            // Goods is written through its own Write overload inside the sub-item, so its fields
            // count toward this field's length prefix.
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(product, dest);
            Write(product, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }

        long arriveAt = obj.arriveAt;
        if (arriveAt != 0L)
        {
            // Field 5 here carries the value that Build and SailBack put under other numbers, so
            // each reader must use its own type's numbers.
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(arriveAt, dest);
        }

        string description = obj.description;
        // The string is checked only for null, so no string value is suppressed the way 0 is for
        // the numeric fields.
        if (description != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(description, dest);
        }

        Log_ProtoBuf_Data.Response response = obj.response;
        if (response == null)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1000, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken responseToken = ProtoBuf.ProtoWriter.StartSubItem(response, dest);
        Write(response, dest);
        ProtoBuf.ProtoWriter.EndSubItem(responseToken, dest);
    }

    /// <summary>
    /// Reads a Delivery field by field. Nested Goods and Response values are merged into the
    /// instances obj already holds, and scalars and the string overwrite.
    /// </summary>
    private static Log_ProtoBuf_Data.Delivery Read(Log_ProtoBuf_Data.Delivery obj, ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.Delivery()), source);
                    obj.id = source.ReadInt32();
                    break;
                }
                case 2:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.Delivery()), source);
                    obj.type = source.ReadInt32();
                    break;
                }
                case 3:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.Delivery()), source);
                    // The current Goods is passed in so the nested read merges into it rather than
                    // replacing it. A null result leaves obj.product unchanged.
                    Log_ProtoBuf_Data.Goods product = obj.product;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    Log_ProtoBuf_Data.Goods readGoods = Read(product, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    Log_ProtoBuf_Data.Goods newGoods = readGoods;
                    if (newGoods != null)
                        obj.product = newGoods;
                    break;
                }
                case 5:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.Delivery()), source);
                    obj.arriveAt = source.ReadInt64();
                    break;
                }
                case 6:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.Delivery()), source);
                    // A null result from ReadString leaves the previous description in place.
                    // Otherwise the new string replaces it.
                    string str = source.ReadString();
                    if (str != null)
                        obj.description = str;
                    break;
                }
                case 1000:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.Delivery()), source);
                    // The response merges in the same way as in the other readers.
                    Log_ProtoBuf_Data.Response response = obj.response;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    Log_ProtoBuf_Data.Response readResponse = Read(response, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    Log_ProtoBuf_Data.Response newResponse = readResponse;
                    if (newResponse != null)
                        obj.response = newResponse;
                    break;
                }
                default:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.Delivery()), source);
                    source.SkipField();
                    break;
                }
            }    

        if ((object) obj == null)
          ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.Delivery()), source);
        return obj;
    }

    /// <summary>
    /// Writes two scalars, id as field 1 and arriveAt as field 2, followed by the optional
    /// response. Each zero scalar is left out.
    /// </summary>
    private static void Write(Log_ProtoBuf_Data.SailBack obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof (Log_ProtoBuf_Data.SailBack))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Log_ProtoBuf_Data.SailBack), obj.GetType());

        int id = obj.id;
        if (id != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(id, dest);
        }

        long arriveAt = obj.arriveAt;
        if (arriveAt != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(arriveAt, dest);
        }

        Log_ProtoBuf_Data.Response response = obj.response;
        if (response == null)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1000, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(response, dest);
        Write(response, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }

    /// <summary>
    /// Reads a SailBack using the same lazy creation, merge and skip rules as the other Read
    /// overloads. arriveAt is expected under field 2.
    /// </summary>
    private static Log_ProtoBuf_Data.SailBack Read(Log_ProtoBuf_Data.SailBack obj, ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.SailBack()), source);
                    obj.id = source.ReadInt32();
                    break;
                }
                case 2:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.SailBack()), source);
                    // arriveAt is 64-bit here as well, matching the WriteInt64 in Write(SailBack).
                    obj.arriveAt = source.ReadInt64();
                    break;
                }
                case 1000:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.SailBack()), source);
                    Log_ProtoBuf_Data.Response response = obj.response;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    Log_ProtoBuf_Data.Response readResponse = Read(response, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    Log_ProtoBuf_Data.Response newResponse = readResponse;
                    if (newResponse != null)
                        obj.response = newResponse;
                    // Fields after the response, if any, are still read because the loop continues
                    // until the message ends.
                    break;
                }
                default:
                {
                    if ((object) obj == null)
                      ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.SailBack()), source);
                    source.SkipField();
                    break;
                }
            }
        if ((object) obj == null)
          ProtoBuf.ProtoReader.NoteObject((object) (obj = new Log_ProtoBuf_Data.SailBack()), source);
        return obj;
    }

    /// <summary>
    /// Writes the numeric fields 1 to 7, 9 and 10 as varints when they are non-zero, then the Goods
    /// under field 11 as a sub-item when it is non-null, then the response. Output follows
    /// ascending tag order.
    /// </summary>
    private static void Write(Log_ProtoBuf_Data.ConditionResult obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof (Log_ProtoBuf_Data.ConditionResult))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Log_ProtoBuf_Data.ConditionResult), obj.GetType());

        long gold = obj.gold;
        if (gold != 0L)
        {
            // gold is the only 64-bit scalar in this message. For example, gold 1 emits header
            // 0x08 followed by 0x01.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(gold, dest);
        }

        int honor = obj.honor;
        if (honor != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(honor, dest);
        }

        int evil = obj.evil;
        if (evil != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(evil, dest);
        }

        int title = obj.title;
        if (title != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(title, dest);
        }

        int exp = obj.exp;
        if (exp != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(exp, dest);
        }

        int artifact = obj.artifact;
        if (artifact != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(artifact, dest);
        }

        int artifactGrade = obj.artifactGrade;
        if (artifactGrade != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(artifactGrade, dest);
        }

        int ad = obj.ad;
        if (ad != 0)
        {
            // ad is tagged 9, so any reader of this message must look for it under 9.
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(ad, dest);
        }

        int ship = obj.ship;
        if (ship != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(ship, dest);
        }

        // The nested Goods is bracketed the same way as the response, so its bytes count toward
        // field 11's length prefix and not toward the outer message's fields.
        Log_ProtoBuf_Data.Goods goods = obj.goods;
        if (goods != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(goods, dest);
            Write(goods, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }

        // The response is again the last field, so a null response ends the method with nothing
        // further to write.
        Log_ProtoBuf_Data.Response response = obj.response;
        if (response == null)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1000, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken responseToken = ProtoBuf.ProtoWriter.StartSubItem(response, dest);
        Write(response, dest);
        ProtoBuf.ProtoWriter.EndSubItem(responseToken, dest);
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
