/*
 * Converts a group of log data types to and from the protocol buffer wire format using
 * protobuf-net's ProtoReader and ProtoWriter. PvpSeason is read; PvpRank and PvpRankList are read
 * and written; four nested enums are mapped to explicit wire numbers; and three integer-keyed
 * KeyValuePair shapes are handled as two-field entries. All the methods are overloads named Read
 * and Write, and they call one another for nested messages, each wrapped in a sub-item token so it
 * is length-prefixed on the wire. Each message Read loops over field headers until none remain. It
 * fills or merges into the instance passed in, creates that instance only when it is null, and
 * skips unknown field numbers. Message writers reject subtypes and leave out zero integers and
 * null references, and GetKeyImpl answers the model's type-key lookups from the knownTypes table.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
#region Designer generated code

using System;
using ProtoBuf;
using System.Collections.Generic;
using Log_ProtoBuf_Data;
using Log_ProtoBuf_Data;
  public sealed partial class Log_ProtoBuf_DataSerializer : global::ProtoBuf.Meta.TypeModel {
      /// <summary>
      /// Builds or merges a PvpSeason. Fields 1 season, 2 start and 3 end overwrite scalars, field
      /// 4 appends rewards, field 1000 merges into the existing response, and any other number is
      /// skipped. Passing null gives a new instance; passing an existing one updates that object in
      /// place and returns it.
      /// </summary>
      private static global::Log_ProtoBuf_Data.PvpSeason Read(global::Log_ProtoBuf_Data.PvpSeason obj, ProtoReader reader)
      {
          int num;
          // ReadFieldHeader returns the next field number, and zero once the current message or
          // stream ends, which is what stops the loop.
          while ((num = reader.ReadFieldHeader()) > 0)
          {
              // The instance is created lazily on the first field, so a non-null obj from the
              // caller stays the merge target. NoteObject registers the new object with the reader
              // as soon as it exists, before any nested reads happen.
              if (obj == null)
              {
                  global::Log_ProtoBuf_Data.PvpSeason result = new global::Log_ProtoBuf_Data.PvpSeason();
                  ProtoReader.NoteObject(result, reader);
                  obj = result;
              }
              switch (num)
              {
                  case 1:
                      obj.season = reader.ReadInt32();
                      break;
                  case 2:
                      // start and end are 64-bit varints, while season is read as a 32-bit value.
                      obj.start = reader.ReadInt64();
                      break;
                  case 3:
                      obj.end = reader.ReadInt64();
                      break;
                  case 4:
                  {
                      // Rewards are appended to any list already on obj, so reading twice into the
                      // same instance accumulates entries rather than replacing them.
                      List<global::Log_ProtoBuf_Data.PvpReward> existing = obj.rewards;
                      List<global::Log_ProtoBuf_Data.PvpReward> rewards = existing ?? new List<global::Log_ProtoBuf_Data.PvpReward>();
                      // fieldNumber holds 4, so the loop below consumes every back-to-back
                      // occurrence of field 4 in one pass. A later, non-adjacent occurrence comes
                      // back through this case and appends to the same list.
                      int fieldNumber = reader.FieldNumber;
                      do
                      {
                          // Each reward is a length-delimited sub-message. StartSubItem limits the
                          // reader to its bytes, and the matching EndSubItem must follow so
                          // reading resumes right after it.
                          SubItemToken token = ProtoReader.StartSubItem(reader);
                          // Passing null makes the PvpReward Read build a fresh object for every
                          // entry instead of merging into an earlier one.
                          global::Log_ProtoBuf_Data.PvpReward reward = Read((global::Log_ProtoBuf_Data.PvpReward)null, reader);
                          ProtoReader.EndSubItem(token, reader);
                          rewards.Add(reward);
                      }
                      while (reader.TryReadFieldHeader(fieldNumber));
                      // The property is assigned only when a new list was created above, so an
                      // existing list object stays in place.
                      if (existing != rewards)
                      {
                          obj.rewards = rewards;
                      }
                      break;
                  }
                  case 1000:
                  {
                      SubItemToken token = ProtoReader.StartSubItem(reader);
                      // The current response is handed down so its fields are merged. A null
                      // result never clears a response that is already set.
                      global::Log_ProtoBuf_Data.Response response = Read(obj.response, reader);
                      ProtoReader.EndSubItem(token, reader);
                      if (response != null)
                      {
                          obj.response = response;
                      }
                      break;
                  }
                  default:
                      // Unknown field numbers are skipped, so data that carries extra fields still
                      // reads without error.
                      reader.SkipField();
                      break;
              }
          }
          // Handles a message with no fields at all: the caller still gets a registered,
          // default-valued PvpSeason instead of null.
          if (obj == null)
          {
              global::Log_ProtoBuf_Data.PvpSeason result2 = new global::Log_ProtoBuf_Data.PvpSeason();
              ProtoReader.NoteObject(result2, reader);
              obj = result2;
          }
          return obj;
      }
      /// <summary>
      /// Writes PvpRank fields in ascending number order: 1 id, 2 rank, 3 nick, 4 title, 5 tier, 6
      /// score. Integers equal to zero and a null nick are left out, so a reader sees them as
      /// absent and keeps its defaults. An empty nick is not null and is still written.
      /// </summary>
      private static void Write(global::Log_ProtoBuf_Data.PvpRank obj, ProtoWriter writer)
      {
          // Only the exact PvpRank type is accepted. A derived type would lose its extra members
          // on the wire, so it throws instead.
          if (obj.GetType() != typeof(global::Log_ProtoBuf_Data.PvpRank))
          {
              global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.PvpRank), obj.GetType());
          }
          // num is reused for several fields; each test reloads it before writing, so no value
          // carries over from one field to the next.
          int num;
          int num2;
          if ((num2 = obj.id) != 0)
          {
              ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
              ProtoWriter.WriteInt32(num2, writer);
          }
          if ((num = obj.rank) != 0)
          {
              // For example, a rank of 5 becomes the bytes 0x10 0x05: the header is (2 << 3) | 0
              // for field 2 with varint wire type, then the value 5.
              ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
              ProtoWriter.WriteInt32(num, writer);
          }
          string nick;
          if ((nick = obj.nick) != null)
          {
              // WireType.String marks a length-delimited value; the string's UTF-8 bytes follow a
              // length prefix.
              ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
              ProtoWriter.WriteString(nick, writer);
          }
          if ((num = obj.title) != 0)
          {
              ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
              ProtoWriter.WriteInt32(num, writer);
          }
          if ((num = obj.tier) != 0)
          {
              ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
              ProtoWriter.WriteInt32(num, writer);
          }
          if ((num = obj.score) != 0)
          {
              ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
              ProtoWriter.WriteInt32(num, writer);
          }
      }
      /// <summary>
      /// Reads PvpRank with the same loop as the other message readers, written as a chain of
      /// number tests. Each known branch creates the object if needed and sets one field, so when a
      /// field repeats on the wire the last value wins.
      /// </summary>
      private static global::Log_ProtoBuf_Data.PvpRank Read(global::Log_ProtoBuf_Data.PvpRank obj, ProtoReader reader)
      {
          int num;
          while ((num = reader.ReadFieldHeader()) > 0)
          {
              // Numbers are tested in order 1 through 6; anything unmatched drops to the innermost
              // branch, which skips it.
              if (num != 1)
              {
                  if (num != 2)
                  {
                      if (num != 3)
                      {
                          if (num != 4)
                          {
                              if (num != 5)
                              {
                                  if (num != 6)
                                  {
                                      // Even a skipped field creates the instance, so a message
                                      // holding only unknown fields still yields a non-null
                                      // PvpRank.
                                      if (obj == null)
                                      {
                                          global::Log_ProtoBuf_Data.PvpRank result = new global::Log_ProtoBuf_Data.PvpRank();
                                          ProtoReader.NoteObject(result, reader);
                                          obj = result;
                                      }
                                      reader.SkipField();
                                      // continue goes straight to the next header; the other
                                      // branches reach the same point by falling out of the if
                                      // chain.
                                      continue;
                                  }
                                  if (obj == null)
                                  {
                                      global::Log_ProtoBuf_Data.PvpRank result2 = new global::Log_ProtoBuf_Data.PvpRank();
                                      ProtoReader.NoteObject(result2, reader);
                                      obj = result2;
                                  }
                                  obj.score = reader.ReadInt32();
                              }
                              else
                              {
                                  if (obj == null)
                                  {
                                      global::Log_ProtoBuf_Data.PvpRank result3 = new global::Log_ProtoBuf_Data.PvpRank();
                                      ProtoReader.NoteObject(result3, reader);
                                      obj = result3;
                                  }
                                  obj.tier = reader.ReadInt32();
                              }
                          }
                          else
                          {
                              if (obj == null)
                              {
                                  global::Log_ProtoBuf_Data.PvpRank result4 = new global::Log_ProtoBuf_Data.PvpRank();
                                  ProtoReader.NoteObject(result4, reader);
                                  obj = result4;
                              }
                              obj.title = reader.ReadInt32();
                          }
                      }
                      else
                      {
                          if (obj == null)
                          {
                              global::Log_ProtoBuf_Data.PvpRank result5 = new global::Log_ProtoBuf_Data.PvpRank();
                              ProtoReader.NoteObject(result5, reader);
                              obj = result5;
                          }
                          string text = reader.ReadString();
                          // A null string leaves an existing nick unchanged rather than clearing
                          // it.
                          if (text != null)
                          {
                              obj.nick = text;
                          }
                      }
                  }
                  else
                  {
                      if (obj == null)
                      {
                          global::Log_ProtoBuf_Data.PvpRank result6 = new global::Log_ProtoBuf_Data.PvpRank();
                          ProtoReader.NoteObject(result6, reader);
                          obj = result6;
                      }
                      obj.rank = reader.ReadInt32();
                  }
              }
              else
              {
                  if (obj == null)
                  {
                      global::Log_ProtoBuf_Data.PvpRank result7 = new global::Log_ProtoBuf_Data.PvpRank();
                      ProtoReader.NoteObject(result7, reader);
                      obj = result7;
                  }
                  obj.id = reader.ReadInt32();
              }
          }
          // When no header is read at all, a new default PvpRank is still created, registered and
          // returned.
          if (obj == null)
          {
              global::Log_ProtoBuf_Data.PvpRank result8 = new global::Log_ProtoBuf_Data.PvpRank();
              ProtoReader.NoteObject(result8, reader);
              obj = result8;
          }
          return obj;
      }
      /// <summary>
      /// Writes every rank as its own field 1 entry, then total as field 2 when it is non-zero,
      /// then the response as field 1000 when it is present. A null list and an empty list both
      /// write nothing for field 1, so a reader cannot tell them apart.
      /// </summary>
      private static void Write(global::Log_ProtoBuf_Data.PvpRankList obj, ProtoWriter writer)
      {
          if (obj.GetType() != typeof(global::Log_ProtoBuf_Data.PvpRankList))
          {
              global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.PvpRankList), obj.GetType());
          }
          List<global::Log_ProtoBuf_Data.PvpRank> ranks;
          if ((ranks = obj.ranks) != null)
          {
              List<global::Log_ProtoBuf_Data.PvpRank> list = ranks;
              foreach (global::Log_ProtoBuf_Data.PvpRank pvpRank in list)
              {
                  // Ranks are written unpacked, one length-delimited message per entry: a header,
                  // then the PvpRank Write between StartSubItem and EndSubItem, which supplies the
                  // length.
                  ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                  // Every StartSubItem here is paired with exactly one EndSubItem through its
                  // token; that pairing must be kept if this loop changes.
                  SubItemToken token = ProtoWriter.StartSubItem(pvpRank, writer);
                  Write(pvpRank, writer);
                  ProtoWriter.EndSubItem(token, writer);
              }
          }
          int num;
          if ((num = obj.total) != 0)
          {
              ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
              ProtoWriter.WriteInt32(num, writer);
          }
          global::Log_ProtoBuf_Data.Response response;
          if ((response = obj.response) != null)
          {
              // Field 1000 is the same response slot PvpSeason reads. It is written last, after
              // the lower-numbered fields.
              ProtoWriter.WriteFieldHeader(1000, WireType.String, writer);
              SubItemToken token2 = ProtoWriter.StartSubItem(response, writer);
              Write(response, writer);
              ProtoWriter.EndSubItem(token2, writer);
          }
      }
      /// <summary>
      /// Mirrors the writer: field 1 appends ranks, field 2 sets total, field 1000 merges into the
      /// response, and other numbers are skipped. A null obj gives a new instance; otherwise that
      /// instance is updated and returned.
      /// </summary>
      private static global::Log_ProtoBuf_Data.PvpRankList Read(global::Log_ProtoBuf_Data.PvpRankList obj, ProtoReader reader)
      {
          int num;
          while ((num = reader.ReadFieldHeader()) > 0)
          {
              if (num != 1)
              {
                  if (num != 2)
                  {
                      if (num != 1000)
                      {
                          if (obj == null)
                          {
                              global::Log_ProtoBuf_Data.PvpRankList result = new global::Log_ProtoBuf_Data.PvpRankList();
                              ProtoReader.NoteObject(result, reader);
                              obj = result;
                          }
                          reader.SkipField();
                          continue;
                      }
                      if (obj == null)
                      {
                          global::Log_ProtoBuf_Data.PvpRankList result2 = new global::Log_ProtoBuf_Data.PvpRankList();
                          ProtoReader.NoteObject(result2, reader);
                          obj = result2;
                      }
                      // The existing response is passed down so a partial response on the wire
                      // updates it rather than replacing it.
                      global::Log_ProtoBuf_Data.Response response = obj.response;
                      SubItemToken token = ProtoReader.StartSubItem(reader);
                      global::Log_ProtoBuf_Data.Response response2 = Read(response, reader);
                      ProtoReader.EndSubItem(token, reader);
                      global::Log_ProtoBuf_Data.Response response3;
                      if ((response3 = response2) != null)
                      {
                          obj.response = response3;
                      }
                  }
                  else
                  {
                      if (obj == null)
                      {
                          global::Log_ProtoBuf_Data.PvpRankList result3 = new global::Log_ProtoBuf_Data.PvpRankList();
                          ProtoReader.NoteObject(result3, reader);
                          obj = result3;
                      }
                      // If total never appears on the wire, it keeps whatever obj already held,
                      // which is zero for a new instance.
                      obj.total = reader.ReadInt32();
                  }
              }
              else
              {
                  if (obj == null)
                  {
                      global::Log_ProtoBuf_Data.PvpRankList result4 = new global::Log_ProtoBuf_Data.PvpRankList();
                      ProtoReader.NoteObject(result4, reader);
                      obj = result4;
                  }
                  List<global::Log_ProtoBuf_Data.PvpRank> list;
                  List<global::Log_ProtoBuf_Data.PvpRank> list2;
                  int fieldNumber;
                  List<global::Log_ProtoBuf_Data.PvpRank> list3;
                  SubItemToken token2;
                  // list3 and list2 keep the original reference for the comparison below, while
                  // list becomes the target that items are added to.
                  list = (list3 = (list2 = obj.ranks));
                  if (list2 == null)
                  {
                      list = new List<global::Log_ProtoBuf_Data.PvpRank>();
                  }
                  // For example, three adjacent field 1 entries are all read by this do/while.
                  // TryReadFieldHeader consumes the next header only when it matches 1, so a
                  // following field 2 is left for the outer loop.
                  fieldNumber = reader.FieldNumber;
                  do
                  {
                      List<global::Log_ProtoBuf_Data.PvpRank> list4 = list;
                      token2 = ProtoReader.StartSubItem(reader);
                      // Passing null gives each entry its own new PvpRank instead of merging
                      // entries together.
                      global::Log_ProtoBuf_Data.PvpRank item = Read((global::Log_ProtoBuf_Data.PvpRank)null, reader);
                      ProtoReader.EndSubItem(token2, reader);
                      list4.Add(item);
                  }
                  while (reader.TryReadFieldHeader(fieldNumber));
                  // list2 is non-null only when a new list was made above, so obj.ranks is
                  // assigned only in that case.
                  list2 = ((list3 != list) ? list : null);
                  if (list2 != null)
                  {
                      obj.ranks = list2;
                  }
              }
          }
          // A PvpRankList message with no fields still returns a new, registered instance rather
          // than null.
          if (obj == null)
          {
              global::Log_ProtoBuf_Data.PvpRankList result5 = new global::Log_ProtoBuf_Data.PvpRankList();
              ProtoReader.NoteObject(result5, reader);
              obj = result5;
          }
          return obj;
      }
      /// <summary>
      /// Writes HeroUpgradeType as field 1 holding an explicit wire number: SUCCESS is 0 and FAIL
      /// is 1. The wire number comes from this mapping, not from the enum's numeric value. Any
      /// other value throws instead of being written.
      /// </summary>
      private static void Write(global::Log_ProtoBuf_Data.HeroUpgradeResult.HeroUpgradeType obj, ProtoWriter writer)
      {
          // The enum is carried as field 1 with varint wire type, and the mapped number follows
          // the header.
          ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
          global::Log_ProtoBuf_Data.HeroUpgradeResult.HeroUpgradeType heroUpgradeType;
          // num starts at 0. SUCCESS sets it to 0 again and FAIL sets it to 1.
          int num = 0;
          if ((heroUpgradeType = obj) != global::Log_ProtoBuf_Data.HeroUpgradeResult.HeroUpgradeType.SUCCESS)
          {
              if (heroUpgradeType != global::Log_ProtoBuf_Data.HeroUpgradeResult.HeroUpgradeType.FAIL)
              {
                  // ThrowEnumException throws, so WriteInt32 below is reached only for the two
                  // mapped values.
                  ProtoWriter.ThrowEnumException(writer, obj);
              }
              else
              {
                  num = 1;
              }
          }
          else
          {
              num = 0;
          }
          ProtoWriter.WriteInt32(num, writer);
      }
      /// <summary>
      /// Reads HeroUpgradeType. The incoming obj is ignored and the result is chosen only from the
      /// wire number: 0 is SUCCESS and 1 is FAIL. Any other number throws, so the default result
      /// is never returned for an unknown value.
      /// </summary>
      private static global::Log_ProtoBuf_Data.HeroUpgradeResult.HeroUpgradeType Read(global::Log_ProtoBuf_Data.HeroUpgradeResult.HeroUpgradeType obj, ProtoReader reader)
      {
          global::Log_ProtoBuf_Data.HeroUpgradeResult.HeroUpgradeType result = default;
          // Only the varint value is read here; the caller must already have consumed the field
          // header.
          int num = reader.ReadInt32();
          if (num != 0)
          {
              if (num != 1)
              {
                  reader.ThrowEnumException(typeof(global::Log_ProtoBuf_Data.HeroUpgradeResult.HeroUpgradeType), num);
              }
              else
              {
                  result = global::Log_ProtoBuf_Data.HeroUpgradeResult.HeroUpgradeType.FAIL;
              }
          }
          else
          {
              result = global::Log_ProtoBuf_Data.HeroUpgradeResult.HeroUpgradeType.SUCCESS;
          }
          return result;
      }
      /// <summary>
      /// Writes ConditionType as field 1. The numbers are None 0,
      /// FirstPurchaseInStore 1 and NThPurchaseForItem 2. Unlisted values throw. Changing a number here without
      /// matching Read breaks existing data.
      /// </summary>
      private static void Write(global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType obj, ProtoWriter writer)
      {
          // The header is written first, and the mapped number from the chain below follows it.
          ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
          global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType conditionType;
          int num = 0;
          if ((conditionType = obj) != global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType.None)
          {
              if (conditionType != global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType.FirstPurchaseInStore)
              {
                  if (conditionType != global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType.NThPurchaseForItem)
                  {
                      // Throws for any value outside the three listed, so the final WriteInt32 is
                      // not reached in that case.
                      ProtoWriter.ThrowEnumException(writer, obj);
                  }
                  else
                  {
                      num = 2;
                  }
              }
              else
              {
                  num = 1;
              }
          }
          else
          {
              num = 0;
          }
          ProtoWriter.WriteInt32(num, writer);
      }
      /// <summary>
      /// Maps wire number to ConditionType and ignores the incoming obj. 0 is None, 1 is
      /// FirstPurchaseInStore, 2 is NThPurchaseForItem, and any other number throws.
      /// </summary>
      private static global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType Read(global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType obj, ProtoReader reader)
      {
          global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType result = default;
          // Only the value is read here; the field header has been consumed before this call.
          int num = reader.ReadInt32();
          if (num != 0)
          {
              if (num != 1)
              {
                  if (num != 2)
                  {
                      reader.ThrowEnumException(typeof(global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType), num);
                  }
                  else
                  {
                      result = global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType.NThPurchaseForItem;
                  }
              }
              else
              {
                  result = global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType.FirstPurchaseInStore;
              }
          }
          else
          {
              result = global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType.None;
          }
          return result;
      }
      /// <summary>
      /// Writes ResultType as field 1. The enum's default (zero) value maps to 0, then HONOR 1,
      /// GOODS 2, ADV_ADD_DICE_CNT 3, ADV_DOUBLE_DICE 4, ADV_GOLD_GAIN 5, ADV_GOLD_GAIN_LOSS 6 and
      /// ADV_PROTECT_HIGH_LOW 7. For example, ADV_GOLD_GAIN is written as the varint 5.
      /// </summary>
      private static void Write(global::Log_ProtoBuf_Data.ItemUseEffect.ResultType obj, ProtoWriter writer)
      {
          ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
          global::Log_ProtoBuf_Data.ItemUseEffect.ResultType resultType;
          int num = 0;
          // The first test is against the enum's default, the member whose numeric value is zero,
          // whatever its name. That value is written as 0 before any named member is checked.
          if ((resultType = obj) == default(global::Log_ProtoBuf_Data.ItemUseEffect.ResultType))
          {
              num = 0;
          }
          else if (resultType != global::Log_ProtoBuf_Data.ItemUseEffect.ResultType.HONOR)
          {
              if (resultType != global::Log_ProtoBuf_Data.ItemUseEffect.ResultType.GOODS)
              {
                  if (resultType != global::Log_ProtoBuf_Data.ItemUseEffect.ResultType.ADV_ADD_DICE_CNT)
                  {
                      if (resultType != global::Log_ProtoBuf_Data.ItemUseEffect.ResultType.ADV_DOUBLE_DICE)
                      {
                          if (resultType != global::Log_ProtoBuf_Data.ItemUseEffect.ResultType.ADV_GOLD_GAIN)
                          {
                              if (resultType != global::Log_ProtoBuf_Data.ItemUseEffect.ResultType.ADV_GOLD_GAIN_LOSS)
                              {
                                  if (resultType != global::Log_ProtoBuf_Data.ItemUseEffect.ResultType.ADV_PROTECT_HIGH_LOW)
                                  {
                                      // Reached only when the value matches none of the eight
                                      // cases, for example a number cast into the enum. It throws,
                                      // so nothing more is written.
                                      ProtoWriter.ThrowEnumException(writer, obj);
                                  }
                                  else
                                  {
                                      num = 7;
                                  }
                              }
                              else
                              {
                                  num = 6;
                              }
                          }
                          else
                          {
                              num = 5;
                          }
                      }
                      else
                      {
                          num = 4;
                      }
                  }
                  else
                  {
                      num = 3;
                  }
              }
              else
              {
                  num = 2;
              }
          }
          else
          {
              num = 1;
          }
          ProtoWriter.WriteInt32(num, writer);
      }
      /// <summary>
      /// Maps a wire number to ResultType and ignores the incoming obj. For example, reading 6
      /// gives ADV_GOLD_GAIN_LOSS, and 0 gives the enum's default value.
      /// </summary>
      private static global::Log_ProtoBuf_Data.ItemUseEffect.ResultType Read(global::Log_ProtoBuf_Data.ItemUseEffect.ResultType obj, ProtoReader reader)
      {
          global::Log_ProtoBuf_Data.ItemUseEffect.ResultType result = default;
          int num = reader.ReadInt32();
          switch (num)
          {
              case 0:
                  result = default(global::Log_ProtoBuf_Data.ItemUseEffect.ResultType);
                  break;
              case 1:
                  result = global::Log_ProtoBuf_Data.ItemUseEffect.ResultType.HONOR;
                  break;
              case 2:
                  result = global::Log_ProtoBuf_Data.ItemUseEffect.ResultType.GOODS;
                  break;
              case 3:
                  result = global::Log_ProtoBuf_Data.ItemUseEffect.ResultType.ADV_ADD_DICE_CNT;
                  break;
              case 4:
                  result = global::Log_ProtoBuf_Data.ItemUseEffect.ResultType.ADV_DOUBLE_DICE;
                  break;
              case 5:
                  result = global::Log_ProtoBuf_Data.ItemUseEffect.ResultType.ADV_GOLD_GAIN;
                  break;
              case 6:
                  result = global::Log_ProtoBuf_Data.ItemUseEffect.ResultType.ADV_GOLD_GAIN_LOSS;
                  break;
              case 7:
                  result = global::Log_ProtoBuf_Data.ItemUseEffect.ResultType.ADV_PROTECT_HIGH_LOW;
                  break;
              default:
                  // Negative numbers and anything above 7 throw here, so result is never returned
                  // for them.
                  reader.ThrowEnumException(typeof(global::Log_ProtoBuf_Data.ItemUseEffect.ResultType), num);
                  break;
          }
          return result;
      }
      /// <summary>
      /// Writes DamageType as field 1 with NORMAL 0, CRITICAL 1, DODGE 2 and HEAL 3. Other values
      /// throw.
      /// </summary>
      private static void Write(global::Log_ProtoBuf_Data.PvpDamage.DamageType obj, ProtoWriter writer)
      {
          ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
          global::Log_ProtoBuf_Data.PvpDamage.DamageType damageType;
          int num = 0;
          if ((damageType = obj) != global::Log_ProtoBuf_Data.PvpDamage.DamageType.NORMAL)
          {
              if (damageType != global::Log_ProtoBuf_Data.PvpDamage.DamageType.CRITICAL)
              {
                  if (damageType != global::Log_ProtoBuf_Data.PvpDamage.DamageType.DODGE)
                  {
                      if (damageType != global::Log_ProtoBuf_Data.PvpDamage.DamageType.HEAL)
                      {
                          ProtoWriter.ThrowEnumException(writer, obj);
                      }
                      else
                      {
                          num = 3;
                      }
                  }
                  else
                  {
                      num = 2;
                  }
              }
              else
              {
                  num = 1;
              }
          }
          else
          {
              num = 0;
          }
          ProtoWriter.WriteInt32(num, writer);
      }
      /// <summary>
      /// Maps a wire number to DamageType and ignores the incoming obj. For example, 2 gives DODGE
      /// and 3 gives HEAL, while 4 throws.
      /// </summary>
      private static global::Log_ProtoBuf_Data.PvpDamage.DamageType Read(global::Log_ProtoBuf_Data.PvpDamage.DamageType obj, ProtoReader reader)
      {
          global::Log_ProtoBuf_Data.PvpDamage.DamageType result = default;
          // Reads only the value; the field header was read by the caller.
          int num = reader.ReadInt32();
          if (num != 0)
          {
              if (num != 1)
              {
                  if (num != 2)
                  {
                      if (num != 3)
                      {
                          reader.ThrowEnumException(typeof(global::Log_ProtoBuf_Data.PvpDamage.DamageType), num);
                      }
                      else
                      {
                          result = global::Log_ProtoBuf_Data.PvpDamage.DamageType.HEAL;
                      }
                  }
                  else
                  {
                      result = global::Log_ProtoBuf_Data.PvpDamage.DamageType.DODGE;
                  }
              }
              else
              {
                  result = global::Log_ProtoBuf_Data.PvpDamage.DamageType.CRITICAL;
              }
          }
          else
          {
              result = global::Log_ProtoBuf_Data.PvpDamage.DamageType.NORMAL;
          }
          return result;
      }
      /// <summary>
      /// Writes one integer-keyed map entry. The key is always written as field 1, even when it is
      /// zero, and the Item is written as nested field 2 only when it is not null.
      /// </summary>
      private static void Write(KeyValuePair<int, global::Log_ProtoBuf_Data.Item> obj, ProtoWriter writer)
      {
          int key;
          ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
          ProtoWriter.WriteInt32(key = obj.Key, writer);
          global::Log_ProtoBuf_Data.Item value;
          if ((value = obj.Value) != null)
          {
              ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
              SubItemToken token = ProtoWriter.StartSubItem(value, writer);
              Write(value, writer);
              ProtoWriter.EndSubItem(token, writer);
          }
      }
      /// <summary>
      /// Starts from the incoming pair's key and value, so fields missing from the entry keep those
      /// values. KeyValuePair cannot be changed in place, so a new pair is built once the loop
      /// ends.
      /// </summary>
      private static KeyValuePair<int, global::Log_ProtoBuf_Data.Item> Read(KeyValuePair<int, global::Log_ProtoBuf_Data.Item> obj, ProtoReader reader)
      {
          int num = obj.Key;
          global::Log_ProtoBuf_Data.Item item = obj.Value;
          int num2;
          while ((num2 = reader.ReadFieldHeader()) > 0)
          {
              switch (num2)
              {
                  case 1:
                      num = reader.ReadInt32();
                      break;
                  case 2:
                  {
                      global::Log_ProtoBuf_Data.Item item2 = item;
                      SubItemToken token = ProtoReader.StartSubItem(reader);
                      // The current Item is passed down, so repeated field 2 entries merge into
                      // one object rather than replacing it.
                      global::Log_ProtoBuf_Data.Item item3 = Read(item2, reader);
                      ProtoReader.EndSubItem(token, reader);
                      global::Log_ProtoBuf_Data.Item value;
                      if ((value = item3) != null)
                      {
                          item = value;
                      }
                      break;
                  }
                  default:
                      reader.SkipField();
                      break;
              }
          }
          // For example, an entry holding only field 1 = 7, read from a default pair, returns (7,
          // null).
          obj = new KeyValuePair<int, global::Log_ProtoBuf_Data.Item>(num, item);
          return obj;
      }
      /// <summary>
      /// Same entry layout as the Item overload: the key is always field 1, and the Artifact is
      /// nested field 2 only when it is non-null.
      /// </summary>
      private static void Write(KeyValuePair<int, global::Log_ProtoBuf_Data.Artifact> obj, ProtoWriter writer)
      {
          int key;
          ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
          ProtoWriter.WriteInt32(key = obj.Key, writer);
          global::Log_ProtoBuf_Data.Artifact value;
          if ((value = obj.Value) != null)
          {
              ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
              SubItemToken token = ProtoWriter.StartSubItem(value, writer);
              Write(value, writer);
              ProtoWriter.EndSubItem(token, writer);
          }
      }
      /// <summary>
      /// Same merge rules as the Item entry reader: missing fields keep the incoming pair's values,
      /// and a non-null nested result replaces the current Artifact.
      /// </summary>
      private static KeyValuePair<int, global::Log_ProtoBuf_Data.Artifact> Read(KeyValuePair<int, global::Log_ProtoBuf_Data.Artifact> obj, ProtoReader reader)
      {
          int num = obj.Key;
          global::Log_ProtoBuf_Data.Artifact artifact = obj.Value;
          int num2;
          while ((num2 = reader.ReadFieldHeader()) > 0)
          {
              switch (num2)
              {
                  case 1:
                      num = reader.ReadInt32();
                      break;
                  case 2:
                  {
                      global::Log_ProtoBuf_Data.Artifact artifact2 = artifact;
                      SubItemToken token = ProtoReader.StartSubItem(reader);
                      // The existing Artifact is the merge target, so a repeated field 2 updates
                      // that one object.
                      global::Log_ProtoBuf_Data.Artifact artifact3 = Read(artifact2, reader);
                      ProtoReader.EndSubItem(token, reader);
                      global::Log_ProtoBuf_Data.Artifact value;
                      if ((value = artifact3) != null)
                      {
                          artifact = value;
                      }
                      break;
                  }
                  default:
                      reader.SkipField();
                      break;
              }
          }
          obj = new KeyValuePair<int, global::Log_ProtoBuf_Data.Artifact>(num, artifact);
          return obj;
      }
      /// <summary>
      /// Both parts are always written, zeros included. For example, (3, 0) becomes 0x08 0x03 0x10
      /// 0x00.
      /// </summary>
      private static void Write(KeyValuePair<int, int> obj, ProtoWriter writer)
      {
          int key;
          ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
          ProtoWriter.WriteInt32(key = obj.Key, writer);
          int value;
          ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
          ProtoWriter.WriteInt32(value = obj.Value, writer);
      }
      /// <summary>
      /// Reads an int-to-int entry starting from the incoming pair. A repeated field overwrites the
      /// earlier value, and unknown numbers are skipped.
      /// </summary>
      private static KeyValuePair<int, int> Read(KeyValuePair<int, int> obj, ProtoReader reader)
      {
          int num = obj.Key;
          int num2 = obj.Value;
          int num3;
          while ((num3 = reader.ReadFieldHeader()) > 0)
          {
              if (num3 != 1)
              {
                  if (num3 != 2)
                  {
                      reader.SkipField();
                  }
                  else
                  {
                      num2 = reader.ReadInt32();
                  }
              }
              else
              {
                  num = reader.ReadInt32();
              }
          }
          // A new pair is built from the last key and value seen, because KeyValuePair has no
          // setters.
          obj = new KeyValuePair<int, int>(num, num2);
          return obj;
      }

      /// <summary>
      /// Looks the type up in the knownTypes table and returns its key. A type not in the table
      /// gets -1.
      /// </summary>
      protected override int GetKeyImpl(Type type)
      {
          if (knownTypes.TryGetValue(type, out var val))
          {
              return val;
          }

          return -1;
      }

      /// <summary>
      /// Returns false in every case, so the model is told not to carry DateTime kind.
      /// </summary>
      protected internal bool SerializeDateTimeKind()
      {
          return false;
      }
	}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
#endregion
