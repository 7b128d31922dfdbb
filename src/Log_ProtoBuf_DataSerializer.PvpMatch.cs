/*
 * Converts the PvP match log types to and from the protobuf wire format by hand, with one Write
 * and one Read overload per type. Each Write emits only non-default scalars and non-null
 * references. Nested messages go out as length-delimited sub-items between StartSubItem and
 * EndSubItem, and the parent calls the child type's Write overload. Each Read loops over field
 * headers, dispatches on the tag, and builds its target lazily, registering it with NoteObject.
 * Unknown tags are skipped. Repeated fields are appended to any list already on the object.
 */
using System;
using Log_ProtoBuf_Data;
using ProtoBuf.Meta;

public sealed partial class Log_ProtoBuf_DataSerializer : TypeModel
{
  /// <summary>
  /// Fields 1 to 3 are written only when non-zero. A zero value is therefore absent on the wire,
  /// and Read then leaves that member at whatever value the target object already holds.
  /// </summary>
  static void Write(PvpStatusEffect obj, ProtoBuf.ProtoWriter writer)
  {
    // Only the exact type is accepted. A subclass instance makes ThrowUnexpectedSubtype throw
    // instead of being written with only the base fields.
    if(obj.GetType() != typeof(PvpStatusEffect)) TypeModel.ThrowUnexpectedSubtype(typeof(PvpStatusEffect) , obj.GetType());
    if(obj.targetTeam != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(obj.targetTeam, writer);
    }
    if(obj.targetHero != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(obj.targetHero, writer);
    }
    if(obj.id != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(obj.id, writer);
    }
    // A null list and an empty list both write nothing, so the reader cannot tell them apart.
    if(obj.args != null)
    {
      // Elements are written unpacked, each with its own field-4 header and a 4-byte float. For
      // example, three floats produce three header/value pairs.
      foreach (float item in obj.args)
      {
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Fixed32, writer);
      ProtoBuf.ProtoWriter.WriteSingle(item, writer);
      }
    }
    // The comparison is numeric, so -0f is also skipped, while NaN is not equal to 0f and is
    // written.
    if(obj.remain != 0f)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Fixed32, writer);
      ProtoBuf.ProtoWriter.WriteSingle(obj.remain, writer);
    }
  }
  /// <summary>
  /// Reads fields until ReadFieldHeader returns 0, which happens at the end of the message or of
  /// the enclosing sub-item. The caller may pass null, in which case a new instance is created on
  /// the first field. When an existing instance is passed, fields are merged into it.
  /// </summary>
  static PvpStatusEffect Read(PvpStatusEffect obj, ProtoBuf.ProtoReader reader)
  {
    int tag;
    while ((tag = reader.ReadFieldHeader()) > 0)
    {
      switch(tag)
      {
        case 1:
          {
            // Every case repeats the lazy creation because any tag, including an unknown one, may
            // be the first to arrive.
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpStatusEffect(), reader);
            int val;
            val = reader.ReadInt32();
            obj.targetTeam = val;
            break;
          }
        case 2:
          {
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpStatusEffect(), reader);
            int val;
            val = reader.ReadInt32();
            obj.targetHero = val;
            break;
          }
        case 3:
          {
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpStatusEffect(), reader);
            int val;
            val = reader.ReadInt32();
            obj.id = val;
            break;
          }
        case 4:
        {
          if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpStatusEffect(), reader);
          System.Collections.Generic.List<float> tmp = obj.args;
          // tmp2 keeps the original reference so that, after reading, the code can tell whether a
          // new list had to be created.
          System.Collections.Generic.List<float> tmp2 = tmp;
          if(tmp == null) tmp = new System.Collections.Generic.List<float>();
          // Both encodings are accepted. Unpacked elements each carry their own header, and a
          // packed block arrives as one length-delimited field of fixed32 values.
          if(reader.WireType != ProtoBuf.WireType.String)
          {
            int tmpfld = reader.FieldNumber;
            // The first element's header has already been consumed. TryReadFieldHeader takes the
            // next header only if it carries the same field number, so a run of consecutive
            // elements is read in one pass.
            do { tmp.Add(reader.ReadSingle()); } 
            while(reader.TryReadFieldHeader(tmpfld));
          }
          else
          {
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
            while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Fixed32, reader)) tmp.Add(reader.ReadSingle());
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
          }
          // The list is assigned back only if it was newly created. An existing obj.args is
          // appended to in place, so existing [1] plus incoming [2, 3] becomes [1, 2, 3].
          tmp2 = tmp == tmp2 ? null : tmp;
          if(tmp2 != null) obj.args = tmp2;
          break;
        }
        case 5:
          {
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpStatusEffect(), reader);
            float val;
            val = reader.ReadSingle();
            obj.remain = val;
            break;
          }
        default:
          // Even an unknown field creates the object, so a message with any content never yields
          // null.
          if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpStatusEffect(), reader);
          reader.SkipField();
          break;
      }
    }
    // A message with no fields still returns a fresh instance rather than null.
    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpStatusEffect(), reader);
    return obj;
  }
  /// <summary>
  /// Each damages element is written as its own field-2 sub-message. StartSubItem and EndSubItem
  /// bracket the nested Write so the writer can produce that element's length prefix.
  /// </summary>
  static void Write(PvpEffectDamage obj, ProtoBuf.ProtoWriter writer)
  {
    if(obj.GetType() != typeof(PvpEffectDamage)) TypeModel.ThrowUnexpectedSubtype(typeof(PvpEffectDamage) , obj.GetType());
    if(obj.id != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(obj.id, writer);
    }
    if(obj.damages != null)
    {
      foreach (PvpDamage item in obj.damages)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
        Write(item, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
  }
  /// <summary>
  /// Repeated sub-messages are read one per field occurrence and appended to damages, or to a new
  /// list if damages is null.
  /// </summary>
  static PvpEffectDamage Read(PvpEffectDamage obj, ProtoBuf.ProtoReader reader)
  {
    int tag;
    while ((tag = reader.ReadFieldHeader()) > 0)
    {
      switch(tag)
      {
        case 1:
          {
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpEffectDamage(), reader);
            int val;
            val = reader.ReadInt32();
            obj.id = val;
            break;
          }
        case 2:
          {
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpEffectDamage(), reader);
            PvpDamage val;
            System.Collections.Generic.List<PvpDamage> tmp = obj.damages;
            System.Collections.Generic.List<PvpDamage> tmp2 = tmp;
            if(tmp == null) tmp = new System.Collections.Generic.List<PvpDamage>();
            {
              // There is no wire-type check here, unlike the scalar lists, because message
              // elements are always length-delimited and are never packed.
              int tmpfld = reader.FieldNumber;
              do
              {
                // StartSubItem limits the reader to this element's bytes, so the nested Read stops
                // at the element's end. EndSubItem must follow to restore the outer limit before
                // the next header is read.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                // Passing null makes each element a fresh PvpDamage instead of merging into an
                // earlier one.
                val = Read((PvpDamage)null, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                tmp.Add(val);
              } 
              while (reader.TryReadFieldHeader(tmpfld));
            }
            tmp2 = tmp == tmp2 ? null : tmp;
            if(tmp2 != null) obj.damages = tmp2;
            break;
          }
        default:
          if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpEffectDamage(), reader);
          reader.SkipField();
          break;
      }
    }
    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpEffectDamage(), reader);
    return obj;
  }
  /// <summary>
  /// progress is written before winner. Read dispatches by tag, so it accepts the two fields in
  /// either order.
  /// </summary>
  static void Write(PvpProgress obj, ProtoBuf.ProtoWriter writer)
  {
    if(obj.GetType() != typeof(PvpProgress)) TypeModel.ThrowUnexpectedSubtype(typeof(PvpProgress) , obj.GetType());
    if(obj.progress != null)
    {
      foreach (PvpAction item in obj.progress)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
        Write(item, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
    // A winner of 0 is omitted and reads back as the target's existing value.
    if(obj.winner != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(obj.winner, writer);
    }
  }
  /// <summary>
  /// Builds the progress list from consecutive field-1 sub-messages, each decoded by the PvpAction
  /// Read overload into a new object.
  /// </summary>
  static PvpProgress Read(PvpProgress obj, ProtoBuf.ProtoReader reader)
  {
    int tag;
    while ((tag = reader.ReadFieldHeader()) > 0)
    {
      switch(tag)
      {
        case 1:
          {
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpProgress(), reader);
            PvpAction val;
            System.Collections.Generic.List<PvpAction> tmp = obj.progress;
            System.Collections.Generic.List<PvpAction> tmp2 = tmp;
            if(tmp == null) tmp = new System.Collections.Generic.List<PvpAction>();
            {
              int tmpfld = reader.FieldNumber;
              do
              {
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                // The PvpAction Read overload is called with null, so every entry is a separate
                // object.
                val = Read((PvpAction)null, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                tmp.Add(val);
              } 
              while (reader.TryReadFieldHeader(tmpfld));
            }
            tmp2 = tmp == tmp2 ? null : tmp;
            if(tmp2 != null) obj.progress = tmp2;
            break;
          }
        case 2:
          {
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpProgress(), reader);
            int val;
            val = reader.ReadInt32();
            obj.winner = val;
            break;
          }
        default:
          if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpProgress(), reader);
          reader.SkipField();
          break;
      }
    }
    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpProgress(), reader);
    return obj;
  }
  /// <summary>
  /// heroes is written unpacked as one varint per element. nick is written whenever it is non-null,
  /// so an empty string becomes a zero-length field. response uses tag 1000, the same tag used in
  /// PvpReward and PvpSeason.
  /// </summary>
  static void Write(PvpMatchInfo obj, ProtoBuf.ProtoWriter writer)
  {
    if(obj.GetType() != typeof(PvpMatchInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(PvpMatchInfo) , obj.GetType());
    if(obj.id != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(obj.id, writer);
    }
    if(obj.heroes != null)
    {
      foreach (int item in obj.heroes)
      {
      // WriteInt32 sign-extends negative values, so any negative hero value takes ten bytes as a
      // varint.
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(item, writer);
      }
    }
    if(obj.ship != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(obj.ship, writer);
    }
    if(obj.nick != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(obj.nick, writer);
    }
    if(obj.tier != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(obj.tier, writer);
    }
    if(obj.power != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(obj.power, writer);
    }
    if(obj.score != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(obj.score, writer);
    }
    if(obj.response != null)
    {
      // The nested Response is bracketed the same way as list elements, and its own Write overload
      // fills the sub-item.
      ProtoBuf.ProtoWriter.WriteFieldHeader(1000, ProtoBuf.WireType.String, writer);
      ProtoBuf.SubItemToken implicit1 = ProtoBuf.ProtoWriter.StartSubItem(obj.response, writer);
      Write(obj.response, writer);
      ProtoBuf.ProtoWriter.EndSubItem(implicit1, writer);
    }
  }
  /// <summary>
  /// Reads the scalar fields by tag. heroes is read from either encoding, and response is merged
  /// into any Response already present.
  /// </summary>
  static PvpMatchInfo Read(PvpMatchInfo obj, ProtoBuf.ProtoReader reader)
  {
    int tag;
    while ((tag = reader.ReadFieldHeader()) > 0)
    {
      switch(tag)
      {
        case 1:
          {
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpMatchInfo(), reader);
            int val;
            val = reader.ReadInt32();
            obj.id = val;
            break;
          }
        case 2:
        {
          if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpMatchInfo(), reader);
          System.Collections.Generic.List<int> tmp = obj.heroes;
          System.Collections.Generic.List<int> tmp2 = tmp;
          if(tmp == null) tmp = new System.Collections.Generic.List<int>();
          // The packed form arrives as a single length-delimited field of varints, which is why it
          // is recognised by the String wire type.
          if(reader.WireType != ProtoBuf.WireType.String)
          {
            int tmpfld = reader.FieldNumber;
            do { tmp.Add(reader.ReadInt32()); } 
            while(reader.TryReadFieldHeader(tmpfld));
          }
          else
          {
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
            while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) tmp.Add(reader.ReadInt32());
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
          }
          tmp2 = tmp == tmp2 ? null : tmp;
          if(tmp2 != null) obj.heroes = tmp2;
          break;
        }
        case 3:
          {
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpMatchInfo(), reader);
            int val;
            val = reader.ReadInt32();
            obj.ship = val;
            break;
          }
        case 4:
          {
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpMatchInfo(), reader);
            string val;
            val = reader.ReadString();
            // The null check keeps an existing nick if ReadString ever returns null.
            if (val != null) obj.nick = val;
            break;
          }
        case 5:
          {
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpMatchInfo(), reader);
            int val;
            val = reader.ReadInt32();
            obj.tier = val;
            break;
          }
        case 6:
          {
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpMatchInfo(), reader);
            int val;
            val = reader.ReadInt32();
            obj.power = val;
            break;
          }
        case 7:
          {
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpMatchInfo(), reader);
            int val;
            val = reader.ReadInt32();
            obj.score = val;
            break;
          }
        case 1000:
          {
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpMatchInfo(), reader);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
            // Passing obj.response lets the nested Read fill the existing Response. When it is
            // null, the nested Read creates a new one.
            Response tmp = Read(obj.response, reader);
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
            Response val = tmp;
            // The result is assigned only when non-null, so an existing response is never replaced
            // by null.
            if(val != null) obj.response = val;
            break;
          }
        default:
          if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpMatchInfo(), reader);
          reader.SkipField();
          break;
      }
    }
    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpMatchInfo(), reader);
    return obj;
  }
  /// <summary>
  /// upper and lower are fixed 4-byte floats and are skipped when equal to 0f. goods is a nested
  /// message at tag 4, and response is at tag 1000.
  /// </summary>
  static void Write(PvpReward obj, ProtoBuf.ProtoWriter writer)
  {
    if(obj.GetType() != typeof(PvpReward)) TypeModel.ThrowUnexpectedSubtype(typeof(PvpReward) , obj.GetType());
    if(obj.upper != 0f)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed32, writer);
      ProtoBuf.ProtoWriter.WriteSingle(obj.upper, writer);
    }
    if(obj.lower != 0f)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, writer);
      ProtoBuf.ProtoWriter.WriteSingle(obj.lower, writer);
    }
    if(obj.title != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(obj.title, writer);
    }
    if(obj.goods != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
      ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj.goods, writer);
      Write(obj.goods, writer);
      ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
    if(obj.tier != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(obj.tier, writer);
    }
    if(obj.rank != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(obj.rank, writer);
    }
    if(obj.response != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1000, ProtoBuf.WireType.String, writer);
      ProtoBuf.SubItemToken implicit1 = ProtoBuf.ProtoWriter.StartSubItem(obj.response, writer);
      Write(obj.response, writer);
      ProtoBuf.ProtoWriter.EndSubItem(implicit1, writer);
    }
  }
  /// <summary>
  /// Merges into obj, or into a new PvpReward when obj is null. A float field arriving twice keeps
  /// only the later value.
  /// </summary>
  static PvpReward Read(PvpReward obj, ProtoBuf.ProtoReader reader)
  {
    int tag;
    while ((tag = reader.ReadFieldHeader()) > 0)
    {
      switch(tag)
      {
        case 1:
          {
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpReward(), reader);
            float val;
            val = reader.ReadSingle();
            obj.upper = val;
            break;
          }
        case 2:
          {
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpReward(), reader);
            float val;
            val = reader.ReadSingle();
            obj.lower = val;
            break;
          }
        case 3:
          {
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpReward(), reader);
            int val;
            val = reader.ReadInt32();
            obj.title = val;
            break;
          }
        case 4:
          {
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpReward(), reader);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
            // Like response, goods is read into the existing instance when there is one, so
            // repeated occurrences of tag 4 merge rather than replace.
            Goods tmp = Read(obj.goods, reader);
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
            Goods val = tmp;
            if(val != null) obj.goods = val;
            break;
          }
        case 5:
          {
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpReward(), reader);
            int val;
            val = reader.ReadInt32();
            obj.tier = val;
            break;
          }
        case 6:
          {
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpReward(), reader);
            int val;
            val = reader.ReadInt32();
            obj.rank = val;
            break;
          }
        case 1000:
          {
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpReward(), reader);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
            Response tmp = Read(obj.response, reader);
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
            Response val = tmp;
            if(val != null) obj.response = val;
            break;
          }
        default:
          if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpReward(), reader);
          reader.SkipField();
          break;
      }
    }
    if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PvpReward(), reader);
    return obj;
  }
  /// <summary>
  /// start and end are written as int64 varints only when non-zero. Each reward goes through the
  /// PvpReward Write overload above, so any response on a reward is nested inside that reward's
  /// sub-message, separate from the season's own tag-1000 response.
  /// </summary>
  static void Write(PvpSeason obj, ProtoBuf.ProtoWriter writer)
  {
    if(obj.GetType() != typeof(PvpSeason)) TypeModel.ThrowUnexpectedSubtype(typeof(PvpSeason) , obj.GetType());
    if(obj.season != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(obj.season, writer);
    }
    // A negative start or end is still written, as a ten-byte varint.
    if(obj.start != 0L)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt64(obj.start, writer);
    }
    if(obj.end != 0L)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt64(obj.end, writer);
    }
    if(obj.rewards != null)
    {
      // A null or empty rewards list writes no field 4.
      foreach (PvpReward item in obj.rewards)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
        Write(item, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
    if(obj.response != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1000, ProtoBuf.WireType.String, writer);
      ProtoBuf.SubItemToken implicit1 = ProtoBuf.ProtoWriter.StartSubItem(obj.response, writer);
      Write(obj.response, writer);
      ProtoBuf.ProtoWriter.EndSubItem(implicit1, writer);
    }
  }
}
