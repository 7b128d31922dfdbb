/*
 * Serializes and deserializes several Log_ProtoBuf_Data types in protobuf wire format for a
 * protobuf-net TypeModel: a reader for UserInventory, and a writer and reader each for UserHero,
 * HeroGradeOption, HeroGradeOptions and HeroUpgarde. Each writer emits a field only when its value
 * differs from the default (non-zero, true or non-null), so defaults never reach the wire and
 * readers simply leave them untouched. Each reader loops over field headers, creates and registers
 * the target object lazily through NoteObject, and dispatches on the field number, skipping
 * unknown ones. Nested messages and collections recurse into the matching Read/Write overload,
 * always bracketed by a StartSubItem/EndSubItem pair that frames the length-delimited body.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
#region Designer generated code

public sealed partial class Log_ProtoBuf_DataSerializer : global::ProtoBuf.Meta.TypeModel {
  /// <summary>
  /// Reads a UserInventory: field 1 fills the items dictionary, field 2 fills artifacts, and field
  /// 1000 fills response. When instance is non-null, the data is merged into it rather than
  /// replacing it. When instance is null, an object is created on the first field or after the
  /// loop, so the result is never null.
  /// </summary>
  private static global::Log_ProtoBuf_Data.UserInventory Read(global::Log_ProtoBuf_Data.UserInventory instance, global::ProtoBuf.ProtoReader source) {
    int num;
    // ReadFieldHeader yields 0 once the current message or sub-item has been consumed, which ends
    // the loop; real field numbers are always positive.
    while((num = source.ReadFieldHeader()) > 0) {
      switch(num) {
        case 1: {
          // Each case repeats this lazy creation because any field may arrive first. NoteObject
          // registers the new object with the reader before its contents are read.
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserInventory val = new global::Log_ProtoBuf_Data.UserInventory(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          // Reuses the existing dictionary so incoming entries merge with those already present.
          // orig keeps the starting reference so the code can later tell whether a new dictionary
          // was made.
          System.Collections.Generic.Dictionary<int, global::Log_ProtoBuf_Data.Item> tmp = instance.items;
          System.Collections.Generic.Dictionary<int, global::Log_ProtoBuf_Data.Item> orig = tmp;
          if(tmp == null) {
            tmp = new System.Collections.Generic.Dictionary<int, global::Log_ProtoBuf_Data.Item>();
          }
          // snum keeps the current field number so the do-while can consume a run of adjacent
          // repeated entries in one pass. For example, three consecutive field-1 entries followed
          // by a field 2 are added in three iterations; the field-2 header stops
          // TryReadFieldHeader, and the outer switch handles it next. Each entry is then added
          // with the dictionary's ICollection Add, which throws on a key that is already present
          // instead of overwriting it.
          int snum = source.FieldNumber;
          do {
            System.Collections.Generic.Dictionary<int, global::Log_ProtoBuf_Data.Item> obj = tmp;
            System.Collections.Generic.KeyValuePair<int, global::Log_ProtoBuf_Data.Item> genVal;
            // Each map entry is a sub-message decoded by the Read overload for the key/value pair
            // type, starting from a default pair whose key and value are filled from the stream.
            genVal = default(System.Collections.Generic.KeyValuePair<int, global::Log_ProtoBuf_Data.Item>);
            var val = genVal;
            var tmpToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
            var tmpValue = Read(val, source);
            global::ProtoBuf.ProtoReader.EndSubItem(tmpToken, source);
            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<int, global::Log_ProtoBuf_Data.Item>>)obj).Add(tmpValue);
          } while(source.TryReadFieldHeader(snum));
          // orig becomes null when the original dictionary was reused, because the entries were
          // already added in place. It becomes the new dictionary when one had to be created, so
          // the property is assigned only in that case.
          orig = tmp == orig ? null : tmp;
          if(orig != null) { instance.items = orig; }
          break;
        }
        case 2: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserInventory val = new global::Log_ProtoBuf_Data.UserInventory(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          // Same merge-or-create handling as items, applied to the artifacts dictionary.
          System.Collections.Generic.Dictionary<int, global::Log_ProtoBuf_Data.Artifact> tmp = instance.artifacts;
          System.Collections.Generic.Dictionary<int, global::Log_ProtoBuf_Data.Artifact> orig = tmp;
          if(tmp == null) {
            tmp = new System.Collections.Generic.Dictionary<int, global::Log_ProtoBuf_Data.Artifact>();
          }
          // As with field 1, adjacent field-2 entries are read in a single pass before control
          // returns to the switch.
          int snum = source.FieldNumber;
          do {
            System.Collections.Generic.Dictionary<int, global::Log_ProtoBuf_Data.Artifact> obj = tmp;
            System.Collections.Generic.KeyValuePair<int, global::Log_ProtoBuf_Data.Artifact> genVal;
            genVal = default(System.Collections.Generic.KeyValuePair<int, global::Log_ProtoBuf_Data.Artifact>);
            var val = genVal;
            var tmpToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
            var tmpValue = Read(val, source);
            global::ProtoBuf.ProtoReader.EndSubItem(tmpToken, source);
            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<int, global::Log_ProtoBuf_Data.Artifact>>)obj).Add(tmpValue);
          } while(source.TryReadFieldHeader(snum));
          orig = tmp == orig ? null : tmp;
          if(orig != null) { instance.artifacts = orig; }
          break;
        }
        // Field 1000 is a single nested message. The current response is passed in so the nested
        // reader can fill it in place, and the field is reassigned only when a non-null result
        // comes back.
        case 1000: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserInventory val = new global::Log_ProtoBuf_Data.UserInventory(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          var tmpValue = instance.response;
          var tmpToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
          tmpValue = Read(tmpValue, source);
          global::ProtoBuf.ProtoReader.EndSubItem(tmpToken, source);
          var tmp = tmpValue;
          if(tmp != null) { instance.response = tmp; }
          break;
        }
        // Unrecognised field numbers are consumed and discarded, so messages carrying extra fields
        // still read correctly.
        default: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserInventory val = new global::Log_ProtoBuf_Data.UserInventory(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          source.SkipField();
          break;
        }
      }
    }
    // Reached with a null instance only when the message had no fields at all. Creating the object
    // here guarantees that an empty message still yields an object.
    if((object)instance == null) { global::Log_ProtoBuf_Data.UserInventory val = new global::Log_ProtoBuf_Data.UserInventory(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
    return instance;
  }
  /// <summary>
  /// Writes a UserHero as fields 1 to 23 in ascending order, then field 1000. The type check
  /// rejects subclasses via ThrowUnexpectedSubtype, because this layout covers only the exact type.
  /// </summary>
  private static void Write(global::Log_ProtoBuf_Data.UserHero instance, global::ProtoBuf.ProtoWriter dest) {
    if((object)instance.GetType() != typeof(global::Log_ProtoBuf_Data.UserHero)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.UserHero), instance.GetType()); }
    { int tmp = (int)instance.id;
      // A zero value is omitted, and the reader then leaves the field at its default of 0, so the
      // round trip still holds. For example, id 0 writes nothing, while id 5 writes the header for
      // field 1 with wire type varint, followed by the varint 5.
      if(tmp != 0) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        // By the protobuf varint rules, a negative int32 is sign-extended and takes ten bytes on
        // the wire, while small positive values take one.
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    { int tmp = (int)instance.name;
      if(tmp != 0) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    { int tmp = (int)instance.dataId;
      if(tmp != 0) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    { int tmp = (int)instance.bp;
      if(tmp != 0) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    { int tmp = (int)instance.tp;
      if(tmp != 0) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    { int tmp = (int)instance.ep;
      if(tmp != 0) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    { int tmp = (int)instance.tier;
      if(tmp != 0) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    { int tmp = (int)instance.attr;
      if(tmp != 0) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    { int tmp = (int)instance.level;
      if(tmp != 0) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    { int tmp = (int)instance.skill;
      if(tmp != 0) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    { int tmp = (int)instance.exp;
      if(tmp != 0) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    { bool tmp = (bool)instance.isUnnamed;
      // Booleans are written only when true; false is the default and is left off the wire.
      if(tmp) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(tmp, dest);
      }
    }
    { int tmp = (int)instance.avatar;
      if(tmp != 0) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    { bool tmp = (bool)instance.isTrading;
      // Same true-only rule for isTrading on field 14.
      if(tmp) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(tmp, dest);
      }
    }
    { int tmp = (int)instance.teamId;
      if(tmp != 0) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    { int tmp = (int)instance.artifactBp;
      if(tmp != 0) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    { int tmp = (int)instance.artifactTp;
      if(tmp != 0) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    { int tmp = (int)instance.artifactEp;
      if(tmp != 0) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    { int tmp = (int)instance.cost;
      // Field 19 follows the same zero-omission rule as the other int fields.
      if(tmp != 0) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    { int tmp = (int)instance.grade;
      if(tmp != 0) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    // gradOptions is a nested message with wire type String (length-delimited). StartSubItem and
    // EndSubItem wrap the body written by the overload for its type with its length. A null value
    // omits field 21 entirely.
    if(instance.gradOptions != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.String, dest);
      var tmp = instance.gradOptions;
      var token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
      Write(tmp, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }
    { long tmp = (long)instance.deadAt;
      // deadAt is the only 64-bit field. It is written as an int64 varint, and 0L is omitted like
      // the int zeros.
      if(tmp != 0L) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt64(tmp, dest);
      }
    }
    { bool tmp = (bool)instance.locked;
      if(tmp) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(tmp, dest);
      }
    }
    // response is written last as field 1000 with the same sub-item framing. The readers accept
    // fields in any order, so this position is not required for reading.
    if(instance.response != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1000, global::ProtoBuf.WireType.String, dest);
      var tmp = instance.response;
      var token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
      Write(tmp, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }
  }
  /// <summary>
  /// Reads a UserHero field by field. A scalar that appears more than once is overwritten, so the
  /// last occurrence wins. Fields absent from the stream keep the passed instance's values, or the
  /// constructor defaults on a new object.
  /// </summary>
  private static global::Log_ProtoBuf_Data.UserHero Read(global::Log_ProtoBuf_Data.UserHero instance, global::ProtoBuf.ProtoReader source) {
    int num;
    while((num = source.ReadFieldHeader()) > 0) {
      switch(num) {
        case 1: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserHero val = new global::Log_ProtoBuf_Data.UserHero(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          // ReadInt32 decodes the varint written by WriteInt32 for field 1, including the ten-byte
          // form used for negative numbers.
          int value = source.ReadInt32();
          instance.id = value;
          break;
        }
        case 2: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserHero val = new global::Log_ProtoBuf_Data.UserHero(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          int value = source.ReadInt32();
          // Field 2 is read as an int32 varint, matching the int cast used when it is written.
          instance.name = value;
          break;
        }
        case 3: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserHero val = new global::Log_ProtoBuf_Data.UserHero(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          int value = source.ReadInt32();
          instance.dataId = value;
          break;
        }
        case 4: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserHero val = new global::Log_ProtoBuf_Data.UserHero(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          int value = source.ReadInt32();
          instance.bp = value;
          break;
        }
        case 5: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserHero val = new global::Log_ProtoBuf_Data.UserHero(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          int value = source.ReadInt32();
          instance.tp = value;
          break;
        }
        case 6: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserHero val = new global::Log_ProtoBuf_Data.UserHero(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          int value = source.ReadInt32();
          instance.ep = value;
          break;
        }
        case 7: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserHero val = new global::Log_ProtoBuf_Data.UserHero(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          int value = source.ReadInt32();
          instance.tier = value;
          break;
        }
        case 8: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserHero val = new global::Log_ProtoBuf_Data.UserHero(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          int value = source.ReadInt32();
          instance.attr = value;
          break;
        }
        case 9: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserHero val = new global::Log_ProtoBuf_Data.UserHero(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          int value = source.ReadInt32();
          instance.level = value;
          break;
        }
        case 10: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserHero val = new global::Log_ProtoBuf_Data.UserHero(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          int value = source.ReadInt32();
          instance.skill = value;
          break;
        }
        case 11: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserHero val = new global::Log_ProtoBuf_Data.UserHero(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          int value = source.ReadInt32();
          instance.exp = value;
          break;
        }
        case 12: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserHero val = new global::Log_ProtoBuf_Data.UserHero(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          // ReadBoolean decodes the varint written by WriteBoolean; only true is normally present,
          // since false is never written.
          bool value = source.ReadBoolean();
          instance.isUnnamed = value;
          break;
        }
        case 13: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserHero val = new global::Log_ProtoBuf_Data.UserHero(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          int value = source.ReadInt32();
          instance.avatar = value;
          break;
        }
        case 14: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserHero val = new global::Log_ProtoBuf_Data.UserHero(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          bool value = source.ReadBoolean();
          instance.isTrading = value;
          break;
        }
        case 15: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserHero val = new global::Log_ProtoBuf_Data.UserHero(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          int value = source.ReadInt32();
          instance.teamId = value;
          break;
        }
        case 16: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserHero val = new global::Log_ProtoBuf_Data.UserHero(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          int value = source.ReadInt32();
          instance.artifactBp = value;
          break;
        }
        case 17: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserHero val = new global::Log_ProtoBuf_Data.UserHero(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          int value = source.ReadInt32();
          instance.artifactTp = value;
          break;
        }
        case 18: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserHero val = new global::Log_ProtoBuf_Data.UserHero(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          int value = source.ReadInt32();
          instance.artifactEp = value;
          break;
        }
        case 19: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserHero val = new global::Log_ProtoBuf_Data.UserHero(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          int value = source.ReadInt32();
          instance.cost = value;
          break;
        }
        case 20: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserHero val = new global::Log_ProtoBuf_Data.UserHero(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          int value = source.ReadInt32();
          instance.grade = value;
          break;
        }
        case 21: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserHero val = new global::Log_ProtoBuf_Data.UserHero(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          // Passes the existing gradOptions so the nested reader fills it in place instead of
          // starting over. A non-null result replaces the field; a null one leaves it unchanged.
          var tmpValue = instance.gradOptions;
          var tmpToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
          tmpValue = Read(tmpValue, source);
          // EndSubItem confirms the nested reader stopped exactly at the length boundary recorded
          // by StartSubItem before the outer loop reads the next header.
          global::ProtoBuf.ProtoReader.EndSubItem(tmpToken, source);
          var tmp = tmpValue;
          if(tmp != null) { instance.gradOptions = tmp; }
          break;
        }
        case 22: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserHero val = new global::Log_ProtoBuf_Data.UserHero(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          // ReadInt64 matches the WriteInt64 used for deadAt on field 22.
          long value = source.ReadInt64();
          instance.deadAt = value;
          break;
        }
        case 23: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserHero val = new global::Log_ProtoBuf_Data.UserHero(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          bool value = source.ReadBoolean();
          // Field 23 is read with ReadBoolean, mirroring the true-only write of locked.
          instance.locked = value;
          break;
        }
        case 1000: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserHero val = new global::Log_ProtoBuf_Data.UserHero(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          var tmpValue = instance.response;
          var tmpToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
          // Field 1000 gets the same in-place merge handling as gradOptions, using the Read
          // overload for response's type.
          tmpValue = Read(tmpValue, source);
          global::ProtoBuf.ProtoReader.EndSubItem(tmpToken, source);
          var tmp = tmpValue;
          if(tmp != null) { instance.response = tmp; }
          break;
        }
        default: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.UserHero val = new global::Log_ProtoBuf_Data.UserHero(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          // Unknown fields are skipped here as well, so the remaining fields of the hero are still
          // read.
          source.SkipField();
          break;
        }
      }
    }
    if((object)instance == null) { global::Log_ProtoBuf_Data.UserHero val = new global::Log_ProtoBuf_Data.UserHero(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
    return instance;
  }
  /// <summary>
  /// Writes a HeroGradeOption as field 1 (id, int32 varint) and field 2 (value, a float using the
  /// 4-byte Fixed32 wire type), each omitted when it is zero.
  /// </summary>
  private static void Write(global::Log_ProtoBuf_Data.HeroGradeOption instance, global::ProtoBuf.ProtoWriter dest) {
    if((object)instance.GetType() != typeof(global::Log_ProtoBuf_Data.HeroGradeOption)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.HeroGradeOption), instance.GetType()); }
    { int tmp = (int)instance.id;
      if(tmp != 0) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    { float tmp = (float)instance.value;
      // The comparison with 0F is also true for negative zero, so -0.0f is omitted and reads back
      // as +0. NaN compares unequal to zero and is written.
      if(tmp != 0F) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, dest);
        global::ProtoBuf.ProtoWriter.WriteSingle(tmp, dest);
      }
    }
  }
  /// <summary>
  /// Reads a HeroGradeOption from field 1 (id) and field 2 (value), skipping anything else and
  /// creating the object lazily as in the other readers.
  /// </summary>
  private static global::Log_ProtoBuf_Data.HeroGradeOption Read(global::Log_ProtoBuf_Data.HeroGradeOption instance, global::ProtoBuf.ProtoReader source) {
    int num;
    while((num = source.ReadFieldHeader()) > 0) {
      switch(num) {
        case 1: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.HeroGradeOption val = new global::Log_ProtoBuf_Data.HeroGradeOption(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          int value = source.ReadInt32();
          instance.id = value;
          break;
        }
        case 2: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.HeroGradeOption val = new global::Log_ProtoBuf_Data.HeroGradeOption(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          // ReadSingle consumes the four Fixed32 bytes produced by WriteSingle.
          float value = source.ReadSingle();
          instance.value = value;
          break;
        }
        default: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.HeroGradeOption val = new global::Log_ProtoBuf_Data.HeroGradeOption(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          source.SkipField();
          break;
        }
      }
    }
    if((object)instance == null) { global::Log_ProtoBuf_Data.HeroGradeOption val = new global::Log_ProtoBuf_Data.HeroGradeOption(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
    return instance;
  }
  /// <summary>
  /// Writes HeroGradeOptions as a repeated, unpacked field 1: each list element becomes its own
  /// length-delimited sub-message with its own header. Both a null list and an empty list write
  /// nothing.
  /// </summary>
  private static void Write(global::Log_ProtoBuf_Data.HeroGradeOptions instance, global::ProtoBuf.ProtoWriter dest) {
    if((object)instance.GetType() != typeof(global::Log_ProtoBuf_Data.HeroGradeOptions)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.HeroGradeOptions), instance.GetType()); }
    {
      var tmpList = instance.options;
      if(tmpList != null) {
        System.Collections.Generic.List<global::Log_ProtoBuf_Data.HeroGradeOption> list = tmpList;
        int i = 0;
        // The count is read once before the loop, so the list must not be resized while it is
        // being written.
        var tmpCount = list.Count;
        for(; i < tmpCount; ++i) {
          var tmp = list[i];
          // Writing a header per element, rather than one packed block, is what lets the reader's
          // TryReadFieldHeader loop collect the elements one by one.
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
          var token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
          Write(tmp, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
    }
  }
  /// <summary>
  /// Reads HeroGradeOptions and appends options to any list already on the instance. For example,
  /// an instance holding 2 options that reads a stream with 3 entries ends up with 5.
  /// </summary>
  private static global::Log_ProtoBuf_Data.HeroGradeOptions Read(global::Log_ProtoBuf_Data.HeroGradeOptions instance, global::ProtoBuf.ProtoReader source) {
    int num;
    while((num = source.ReadFieldHeader()) > 0) {
      switch(num) {
        case 1: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.HeroGradeOptions val = new global::Log_ProtoBuf_Data.HeroGradeOptions(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          // Reuses the existing list so new elements are appended; a new list is created only when
          // the field is null.
          System.Collections.Generic.List<global::Log_ProtoBuf_Data.HeroGradeOption> tmp = instance.options;
          System.Collections.Generic.List<global::Log_ProtoBuf_Data.HeroGradeOption> orig = tmp;
          if(tmp == null) {
            tmp = new System.Collections.Generic.List<global::Log_ProtoBuf_Data.HeroGradeOption>();
          }
          // snum lets the do-while keep reading while the next header is still field 1, gathering
          // adjacent elements in one pass.
          int snum = source.FieldNumber;
          do {
            System.Collections.Generic.List<global::Log_ProtoBuf_Data.HeroGradeOption> obj = tmp;
            // The element starts as null, so the HeroGradeOption reader creates a fresh object for
            // every entry instead of merging entries together.
            var val = default(global::Log_ProtoBuf_Data.HeroGradeOption);
            var tmpToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
            var tmpValue = Read(val, source);
            global::ProtoBuf.ProtoReader.EndSubItem(tmpToken, source);
            obj.Add(tmpValue);
          } while(source.TryReadFieldHeader(snum));
          // The options property is reassigned only when a new list was created; a reused list
          // already holds the appended elements.
          orig = tmp == orig ? null : tmp;
          if(orig != null) { instance.options = orig; }
          break;
        }
        default: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.HeroGradeOptions val = new global::Log_ProtoBuf_Data.HeroGradeOptions(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          source.SkipField();
          break;
        }
      }
    }
    if((object)instance == null) { global::Log_ProtoBuf_Data.HeroGradeOptions val = new global::Log_ProtoBuf_Data.HeroGradeOptions(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
    return instance;
  }
  /// <summary>
  /// Writes a HeroUpgarde as three int32 varint fields: id on 1, require on 2 and item on 3, each
  /// skipped when it is zero.
  /// </summary>
  private static void Write(global::Log_ProtoBuf_Data.HeroUpgarde instance, global::ProtoBuf.ProtoWriter dest) {
    if((object)instance.GetType() != typeof(global::Log_ProtoBuf_Data.HeroUpgarde)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.HeroUpgarde), instance.GetType()); }
    { int tmp = (int)instance.id;
      if(tmp != 0) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    { int tmp = (int)instance.require;
      if(tmp != 0) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
    { int tmp = (int)instance.item;
      if(tmp != 0) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }
  }
  /// <summary>
  /// Reads a HeroUpgarde from fields 1 to 3, with the last occurrence of each field winning,
  /// unknown fields skipped, and a new object guaranteed when the input is empty.
  /// </summary>
  private static global::Log_ProtoBuf_Data.HeroUpgarde Read(global::Log_ProtoBuf_Data.HeroUpgarde instance, global::ProtoBuf.ProtoReader source) {
    int num;
    while((num = source.ReadFieldHeader()) > 0) {
      switch(num) {
        case 1: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.HeroUpgarde val = new global::Log_ProtoBuf_Data.HeroUpgarde(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          int value = source.ReadInt32();
          instance.id = value;
          break;
        }
        case 2: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.HeroUpgarde val = new global::Log_ProtoBuf_Data.HeroUpgarde(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          int value = source.ReadInt32();
          instance.require = value;
          break;
        }
        case 3: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.HeroUpgarde val = new global::Log_ProtoBuf_Data.HeroUpgarde(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          int value = source.ReadInt32();
          instance.item = value;
          break;
        }
        default: {
          if((object)instance == null) { global::Log_ProtoBuf_Data.HeroUpgarde val = new global::Log_ProtoBuf_Data.HeroUpgarde(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
          source.SkipField();
          break;
        }
      }
    }
    // Same empty-message guard as the other readers: a message with no fields still yields a new,
    // registered HeroUpgarde.
    if((object)instance == null) { global::Log_ProtoBuf_Data.HeroUpgarde val = new global::Log_ProtoBuf_Data.HeroUpgarde(); global::ProtoBuf.ProtoReader.NoteObject(val, source); instance = val; }
    return instance;
  }
}

#endregion
