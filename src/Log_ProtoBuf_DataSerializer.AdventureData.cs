/*
 * Encodes and decodes the adventure log messages in the protobuf wire format through pairs of
 * static Write and Read overloads, picked by the static type of their first argument. Each Write
 * emits every non-default scalar as a varint and every non-null nested message as a
 * length-delimited sub-item, then calls the matching Write overload for that nested value, so one
 * call on a UserAdventure walks down into AdventureData and its battle and trade parts. Each Read
 * loops over field headers until the current message ends and dispatches on the field number. It
 * creates the target object on the first field it meets and skips unknown fields. Nested values
 * must sit between StartSubItem and EndSubItem using the token that StartSubItem returned, because
 * that pair sets and closes the length boundary of the sub-item.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using scg = global::System.Collections.Generic;

#region Messages

public sealed partial class Log_ProtoBuf_DataSerializer : ProtoBuf.Meta.TypeModel {
  /// <summary>
  /// Writes the fields of one UserAdventure in ascending field-number order, omitting zeros and
  /// nulls, so an all-default instance produces no bytes at all inside its enclosing sub-item.
  /// </summary>
  private static void Write(global::Log_ProtoBuf_Data.UserAdventure? obj, ProtoBuf.ProtoWriter dest) {
    // The exact-type check rejects derived instances, because this method only knows the fields of
    // the base type and would silently drop any extra data.
    global::System.Type type = obj.GetType();
    if (type != typeof(global::Log_ProtoBuf_Data.UserAdventure)) {
      ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.UserAdventure), type);
    }

    {
      int tmp = obj.gate;
      // A zero value is not written, because a missing varint field reads back as zero anyway; for
      // example gate 0 costs no bytes, while gate 5 costs a header byte 0x08 ((1 << 3) | 0) plus
      // one value byte.
      if (tmp != 0) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    {
      int tmp = obj.teamId;
      if (tmp != 0) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    {
      // Stored as a 64-bit varint, so values above the int range survive the round trip; a
      // negative value is encoded as a ten-byte varint.
      long tmp = obj.curStack;
      if (tmp != 0L) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt64(tmp, dest);
      }
    }
    {
      // A null nested message is left out entirely, which Read sees as the field being absent, so
      // a null result stays null after a round trip.
      global::Log_ProtoBuf_Data.Goods? tmp = obj.result;
      if (tmp != null) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
        // StartSubItem marks where the length prefix goes, and EndSubItem fills it in once the
        // nested Write has emitted its bytes; the token ties the two calls together and must not
        // be reused.
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
        Write(tmp, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
    }
    {
      long tmp = obj.maxStack;
      if (tmp != 0L) {
        // Field 6 follows field 4 here; no field 5 is written for this type.
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt64(tmp, dest);
      }
    }
    {
      global::Log_ProtoBuf_Data.AdventureData? tmp = obj.data;
      if (tmp != null) {
        // The header for field 10 with the length-delimited wire type is (10 << 3) | 2 = 82, which
        // still fits in a single byte.
        ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
        Write(tmp, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
    }
    {
      global::Log_ProtoBuf_Data.Response? tmp = obj.response;
      if (tmp != null) {
        // Field 1000 produces a two-byte header, since (1000 << 3) | 2 = 8002 needs two varint
        // bytes.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1000, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
        Write(tmp, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
    }
  }

  /// <summary>
  /// Decodes a UserAdventure, merging into obj when one is passed in and otherwise building a new
  /// one; the result is never null, because the tail of the method creates an empty instance when
  /// the message has no fields.
  /// </summary>
  private static global::Log_ProtoBuf_Data.UserAdventure Read(global::Log_ProtoBuf_Data.UserAdventure? obj, ProtoBuf.ProtoReader source) {
    int fieldNumber;
    // ReadFieldHeader returns zero at the end of the current sub-item or stream, which ends the
    // loop; a field number that appears twice simply overwrites the earlier scalar value.
    while ((fieldNumber = source.ReadFieldHeader()) > 0) {
      switch (fieldNumber) {
        case 1: {
          // The object is created lazily in every case, and NoteObject registers it with the
          // reader as soon as it exists, before any nested values are read.
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.UserAdventure();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          {
            int value = source.ReadInt32();
            obj.gate = value;

          }
          break;
        }
        case 2: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.UserAdventure();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          {
            int value = source.ReadInt32();
            obj.teamId = value;

          }
          break;
        }
        case 3: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.UserAdventure();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          {
            long value = source.ReadInt64();
            obj.curStack = value;

          }
          break;
        }
        case 4: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.UserAdventure();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          {
            // The current value is passed into the nested Read, so a repeated field 4 merges into
            // the existing Goods instance instead of replacing it.
            global::Log_ProtoBuf_Data.Goods? tmp = obj.result;
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
            tmp = Read(tmp, source)!;
            ProtoBuf.ProtoReader.EndSubItem(token, source);
            // The assignment happens only for a non-null result, so an existing instance is never
            // cleared by this step.
            if (tmp is not null) obj.result = tmp;
          }
          break;
        }
        case 6: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.UserAdventure();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          {
            long value = source.ReadInt64();
            obj.maxStack = value;

          }
          break;
        }
        case 10: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.UserAdventure();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          {
            global::Log_ProtoBuf_Data.AdventureData? tmp = obj.data;
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
            tmp = Read(tmp, source)!;
            ProtoBuf.ProtoReader.EndSubItem(token, source);
            if (tmp is not null) obj.data = tmp;
          }
          break;
        }
        case 1000: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.UserAdventure();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          {
            global::Log_ProtoBuf_Data.Response? tmp = obj.response;
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
            tmp = Read(tmp, source)!;
            ProtoBuf.ProtoReader.EndSubItem(token, source);
            if (tmp is not null) obj.response = tmp;
          }
          break;
        }
        // Unknown field numbers, including a field 5 sent by another writer, are consumed by
        // SkipField according to their wire type, so later known fields are still read correctly.
        default: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.UserAdventure();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          source.SkipField();
          break;
        }
      }
    }
    // An empty message leaves obj null after the loop; creating it here keeps the non-null return
    // promise.
    if (obj == null) {
      obj = new global::Log_ProtoBuf_Data.UserAdventure();
      ProtoBuf.ProtoReader.NoteObject(obj, source);
    }
    return obj;
  }

  /// <summary>
  /// Writes an AdventureData; battle, trade and exploration are written as separate optional
  /// sub-messages, so any combination of them may be present.
  /// </summary>
  private static void Write(global::Log_ProtoBuf_Data.AdventureData? obj, ProtoBuf.ProtoWriter dest) {
    global::System.Type type = obj.GetType();
    if (type != typeof(global::Log_ProtoBuf_Data.AdventureData)) {
      ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.AdventureData), type);
    }

    {
      int tmp = obj.state;
      if (tmp != 0) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    {
      global::Log_ProtoBuf_Data.AdventureBattleData? tmp = obj.battle;
      if (tmp != null) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
        Write(tmp, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
    }
    {
      global::Log_ProtoBuf_Data.AdventureTradeData? tmp = obj.trade;
      if (tmp != null) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
        Write(tmp, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
    }
    {
      global::Log_ProtoBuf_Data.AdventureExplorationData? tmp = obj.exploration;
      if (tmp != null) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
        Write(tmp, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
    }
    {
      // The list is written unpacked: each element gets its own field-6 header and its own
      // length-delimited body, and a null list writes nothing, the same as an empty one.
      scg::List<global::Log_ProtoBuf_Data.SkillStatus>? tmp = obj.skillsStatus;
      if (tmp != null) {
        foreach (var t in tmp) {
          ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(t, dest);
          Write(t, dest);
          ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
    }
    {
      global::Log_ProtoBuf_Data.Response? tmp = obj.response;
      if (tmp != null) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1000, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
        Write(tmp, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
    }
  }

  /// <summary>
  /// Decodes an AdventureData with the same lazy creation, merge and skip rules as the
  /// UserAdventure reader.
  /// </summary>
  private static global::Log_ProtoBuf_Data.AdventureData Read(global::Log_ProtoBuf_Data.AdventureData? obj, ProtoBuf.ProtoReader source) {
    int fieldNumber;
    while ((fieldNumber = source.ReadFieldHeader()) > 0) {
      switch (fieldNumber) {
        case 1: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.AdventureData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          {
            int value = source.ReadInt32();
            obj.state = value;

          }
          break;
        }
        case 2: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.AdventureData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          {
            global::Log_ProtoBuf_Data.AdventureBattleData? tmp = obj.battle;
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
            tmp = Read(tmp, source)!;
            ProtoBuf.ProtoReader.EndSubItem(token, source);
            if (tmp is not null) obj.battle = tmp;
          }
          break;
        }
        case 3: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.AdventureData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          {
            global::Log_ProtoBuf_Data.AdventureTradeData? tmp = obj.trade;
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
            tmp = Read(tmp, source)!;
            ProtoBuf.ProtoReader.EndSubItem(token, source);
            if (tmp is not null) obj.trade = tmp;
          }
          break;
        }
        case 4: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.AdventureData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          {
            global::Log_ProtoBuf_Data.AdventureExplorationData? tmp = obj.exploration;
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
            tmp = Read(tmp, source)!;
            ProtoBuf.ProtoReader.EndSubItem(token, source);
            if (tmp is not null) obj.exploration = tmp;
          }
          break;
        }
        case 6: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.AdventureData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          {
            // Keeping the original list reference lets the code tell afterwards whether a new list
            // had to be created.
            scg::List<global::Log_ProtoBuf_Data.SkillStatus>? tmp = obj.skillsStatus;
            scg::List<global::Log_ProtoBuf_Data.SkillStatus>? tmp2 = tmp;
            if (tmp == null) {
              // New entries are appended to an existing list, so reading into a populated object
              // adds to skillsStatus instead of replacing it.
              tmp = new scg::List<global::Log_ProtoBuf_Data.SkillStatus>();
            }
            // The field number is saved so that TryReadFieldHeader only consumes the next header
            // when it repeats the same field, which lets consecutive elements be read in one pass.
            int field = source.FieldNumber;
            do {
              scg::List<global::Log_ProtoBuf_Data.SkillStatus> newItem = tmp;
              ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
              // Each element is read into a fresh instance (null is passed in), so list entries
              // never merge with one another; three consecutive field-6 entries give three
              // separate SkillStatus objects.
              global::Log_ProtoBuf_Data.SkillStatus value = Read((global::Log_ProtoBuf_Data.SkillStatus?)null, source)!;
              ProtoBuf.ProtoReader.EndSubItem(token, source);
              newItem.Add(value);
            }
            while (source.TryReadFieldHeader(field));
            // The property is assigned only when a new list was built; an existing list has
            // already been updated in place.
            if (!ReferenceEquals(tmp2, tmp)) {
              obj.skillsStatus = tmp;
            }
          }
          break;
        }
        case 1000: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.AdventureData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          {
            global::Log_ProtoBuf_Data.Response? tmp = obj.response;
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
            tmp = Read(tmp, source)!;
            ProtoBuf.ProtoReader.EndSubItem(token, source);
            if (tmp is not null) obj.response = tmp;
          }
          break;
        }
        default: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.AdventureData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          source.SkipField();
          break;
        }
      }
    }
    if (obj == null) {
      obj = new global::Log_ProtoBuf_Data.AdventureData();
      ProtoBuf.ProtoReader.NoteObject(obj, source);
    }
    return obj;
  }

  /// <summary>
  /// Writes the battle part; the scalars are written as varints in field order 1 to 7, followed by
  /// the repeated field 8.
  /// </summary>
  private static void Write(global::Log_ProtoBuf_Data.AdventureBattleData? obj, ProtoBuf.ProtoWriter dest) {
    global::System.Type type = obj.GetType();
    if (type != typeof(global::Log_ProtoBuf_Data.AdventureBattleData)) {
      ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.AdventureBattleData), type);
    }

    {
      int tmp = obj.bp;
      if (tmp != 0) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    {
      int tmp = obj.maxMonsterCount;
      if (tmp != 0) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    {
      int tmp = obj.monsterCount;
      if (tmp != 0) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    {
      int tmp = obj.monsterId;
      if (tmp != 0) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    {
      long tmp = obj.monsterHp;
      if (tmp != 0L) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt64(tmp, dest);
      }
    }
    {
      int tmp = obj.finalResult;
      if (tmp != 0) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    {
      // A false flag is omitted just like a zero number, since Read leaves an absent bool at
      // false.
      bool tmp = obj.isJackpot;
      if (tmp != false) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteBoolean(tmp, dest);
      }
    }
    {
      // Each integer in finalResultChoice is written with its own field-8 header, unpacked; for
      // example [3, 0] writes 0x40 0x03 0x40 0x00, and the zero element is kept because list
      // entries are not filtered.
      scg::List<int>? tmp = obj.finalResultChoice;
      if (tmp != null) {
        foreach (var t in tmp) {
          ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
          ProtoBuf.ProtoWriter.WriteInt32(t, dest);
        }
      }
    }
  }

  /// <summary>
  /// Decodes the battle part; apart from field 8, each case reads one varint into its property.
  /// </summary>
  private static global::Log_ProtoBuf_Data.AdventureBattleData Read(global::Log_ProtoBuf_Data.AdventureBattleData? obj, ProtoBuf.ProtoReader source) {
    int fieldNumber;
    while ((fieldNumber = source.ReadFieldHeader()) > 0) {
      switch (fieldNumber) {
        case 1: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.AdventureBattleData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          {
            int value = source.ReadInt32();
            obj.bp = value;

          }
          break;
        }
        case 2: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.AdventureBattleData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          {
            int value = source.ReadInt32();
            obj.maxMonsterCount = value;

          }
          break;
        }
        case 3: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.AdventureBattleData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          {
            int value = source.ReadInt32();
            obj.monsterCount = value;

          }
          break;
        }
        case 4: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.AdventureBattleData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          {
            int value = source.ReadInt32();
            obj.monsterId = value;

          }
          break;
        }
        case 5: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.AdventureBattleData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          {
            long value = source.ReadInt64();
            obj.monsterHp = value;

          }
          break;
        }
        case 6: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.AdventureBattleData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          {
            int value = source.ReadInt32();
            obj.finalResult = value;

          }
          break;
        }
        case 7: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.AdventureBattleData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          {
            bool value = source.ReadBoolean();
            obj.isJackpot = value;

          }
          break;
        }
        case 8: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.AdventureBattleData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          {
            // The same reference-tracking list pattern as skillsStatus, so existing entries are
            // kept and new values are appended.
            scg::List<int>? tmp = obj.finalResultChoice;
            scg::List<int>? tmp2 = tmp;
            if (tmp == null) {
              tmp = new scg::List<int>();
            }
            // Field 8 accepts both encodings: a varint wire type means unpacked values, each with
            // its own header, and the string wire type means a packed block.
            if (source.WireType != global::ProtoBuf.WireType.String) {
              int field = source.FieldNumber;
              // This loop consumes consecutive unpacked field-8 values without going back through
              // the outer switch.
              do {
                tmp.Add(source.ReadInt32());
              }
              while (source.TryReadFieldHeader(field));
            }
            else {
              // In the packed form, one length-delimited block holds bare varints; HasSubValue
              // reports whether another value remains before the block's end, so an empty block
              // adds nothing.
              ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
              while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source)) {
                tmp.Add(source.ReadInt32());
              }
              ProtoBuf.ProtoReader.EndSubItem(token, source);
            }
            // The new list is stored only when none existed before, which also means an empty
            // packed block on a null list sets an empty list rather than leaving it null.
            if (!ReferenceEquals(tmp2, tmp)) {
              obj.finalResultChoice = tmp;
            }
          }
          break;
        }
        default: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.AdventureBattleData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          source.SkipField();
          break;
        }
      }
    }
    if (obj == null) {
      obj = new global::Log_ProtoBuf_Data.AdventureBattleData();
      ProtoBuf.ProtoReader.NoteObject(obj, source);
    }
    return obj;
  }

  /// <summary>
  /// Writes the trade part; dealers go out as a repeated sub-message between the scalar fields 2
  /// and 4, which keeps the field numbers ascending.
  /// </summary>
  private static void Write(global::Log_ProtoBuf_Data.AdventureTradeData? obj, ProtoBuf.ProtoWriter dest) {
    global::System.Type type = obj.GetType();
    if (type != typeof(global::Log_ProtoBuf_Data.AdventureTradeData)) {
      ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.AdventureTradeData), type);
    }

    {
      int tmp = obj.tp;
      if (tmp != 0) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    {
      int tmp = obj.curDealer;
      if (tmp != 0) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    {
      scg::List<global::Log_ProtoBuf_Data.AdventureTradeDealer>? tmp = obj.dealers;
      if (tmp != null) {
        // Each dealer gets its own field-3 header and sub-item, so the number of entries on the
        // wire equals the list count.
        foreach (var t in tmp) {
          ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(t, dest);
          Write(t, dest);
          ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
    }
    {
      int tmp = obj.dealerDice;
      if (tmp != 0) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
  }

  /// <summary>
  /// Decodes the trade part with the same lazy creation and unknown-field skipping as the other
  /// readers.
  /// </summary>
  private static global::Log_ProtoBuf_Data.AdventureTradeData Read(global::Log_ProtoBuf_Data.AdventureTradeData? obj, ProtoBuf.ProtoReader source) {
    int fieldNumber;
    while ((fieldNumber = source.ReadFieldHeader()) > 0) {
      switch (fieldNumber) {
        case 1: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.AdventureTradeData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          {
            int value = source.ReadInt32();
            obj.tp = value;

          }
          break;
        }
        case 2: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.AdventureTradeData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          {
            int value = source.ReadInt32();
            obj.curDealer = value;

          }
          break;
        }
        case 3: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.AdventureTradeData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          {
            // A non-null dealers list is appended to, and a null one is replaced by a new list
            // only at the end of this case.
            scg::List<global::Log_ProtoBuf_Data.AdventureTradeDealer>? tmp = obj.dealers;
            scg::List<global::Log_ProtoBuf_Data.AdventureTradeDealer>? tmp2 = tmp;
            if (tmp == null) {
              tmp = new scg::List<global::Log_ProtoBuf_Data.AdventureTradeDealer>();
            }
            // Consecutive field-3 entries are read in one loop; an entry that appears after some
            // other field re-enters this case and keeps appending to the same list.
            int field = source.FieldNumber;
            do {
              scg::List<global::Log_ProtoBuf_Data.AdventureTradeDealer> newItem = tmp;
              ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
              // Passing null means each dealer is read into a new instance rather than merged with
              // a previous entry.
              global::Log_ProtoBuf_Data.AdventureTradeDealer value = Read((global::Log_ProtoBuf_Data.AdventureTradeDealer?)null, source)!;
              ProtoBuf.ProtoReader.EndSubItem(token, source);
              newItem.Add(value);
            }
            while (source.TryReadFieldHeader(field));
            // Skipping the assignment when the list already existed avoids a redundant write,
            // because the list was filled in place.
            if (!ReferenceEquals(tmp2, tmp)) {
              obj.dealers = tmp;
            }
          }
          break;
        }
        case 4: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.AdventureTradeData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          {
            int value = source.ReadInt32();
            obj.dealerDice = value;

          }
          break;
        }
        default: {
          if (obj == null) {
            obj = new global::Log_ProtoBuf_Data.AdventureTradeData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          source.SkipField();
          break;
        }
      }
    }
    if (obj == null) {
      obj = new global::Log_ProtoBuf_Data.AdventureTradeData();
      ProtoBuf.ProtoReader.NoteObject(obj, source);
    }
    return obj;
  }

  /// <summary>
  /// Writes one dealer entry of the trade part as up to eight varint fields, each omitted when it
  /// is zero or false.
  /// </summary>
  private static void Write(global::Log_ProtoBuf_Data.AdventureTradeDealer? obj, ProtoBuf.ProtoWriter dest) {
    global::System.Type type = obj.GetType();
    if (type != typeof(global::Log_ProtoBuf_Data.AdventureTradeDealer)) {
      ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.AdventureTradeDealer), type);
    }

    {
      int tmp = obj.product;
      if (tmp != 0) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    {
      // cost, suggest and haggle are 64-bit, so their values are written with WriteInt64; a
      // negative value takes ten bytes on the wire.
      long tmp = obj.cost;
      if (tmp != 0L) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt64(tmp, dest);
      }
    }
    {
      long tmp = obj.suggest;
      if (tmp != 0L) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt64(tmp, dest);
      }
    }
    {
      long tmp = obj.haggle;
      if (tmp != 0L) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt64(tmp, dest);
      }
    }
    {
      int tmp = obj.amount;
      if (tmp != 0) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    {
      int tmp = obj.item;
      if (tmp != 0) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    {
      // isBlind is only written when it is true, so a reader sees an absent field 7 as false.
      bool tmp = obj.isBlind;
      if (tmp != false) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteBoolean(tmp, dest);
      }
    }
    {
      // The command value is written last, with header byte 0x40 ((8 << 3) | 0), and like the
      // other ints it is omitted when it is zero.
      int tmp = obj.command;
      if (tmp != 0) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
  }

	}

	#endregion


#endregion
