/*
 * Converts a set of message classes to and from the protobuf wire format as part of a protobuf-net
 * TypeModel. Each Write emits fields in field-number order and omits zero or null fields. Nested
 * messages are bracketed by StartSubItem and EndSubItem and delegated to the matching overload.
 * Each Read loops over field headers until the current message ends, dispatches on the field
 * number and skips unknown fields. It merges into a passed-in object or creates one lazily and
 * registers it with NoteObject. Enum members are mapped to fixed wire numbers through explicit
 * tables, and values outside a table throw.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
using Log_ProtoBuf_Data;
public sealed partial class Log_ProtoBuf_DataSerializer : TypeModel {
	private static void Write(AdventureAgreeChanceResult source, ProtoWriter writer) {
		AdventureAgreeChanceResult message = source;
		// These routines encode exactly this type's fields, so a derived instance is rejected
		// before any bytes are written rather than being encoded as the base type.
		if (message.GetType() != typeof(AdventureAgreeChanceResult)) TypeModel.ThrowUnexpectedSubtype(typeof(AdventureAgreeChanceResult), message.GetType());
		int type = message.type;
		// Zero is treated as the default and omitted, and a reader that sees no field 1 keeps what
		// the target already holds. For type = 3 the output is the header byte 0x08 (field 1
		// shifted left 3, wire type 0) followed by 0x03.
		if (type != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(type, writer);
		}
		int value = message.value;
		if (value != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(value, writer);
		}
		Response response = message.response;
		if (response != null) {
			// Field 1000 with wire type 2 gives the header varint 8002, written as bytes 0xC2
			// 0x3E. The token from StartSubItem brackets the nested message so that EndSubItem can
			// close it with its length prefix.
			ProtoWriter.WriteFieldHeader(1000, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(response, writer);
			Write(response, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}
	/// <summary>
	/// Reads until ReadFieldHeader returns 0, which marks the end of the current message or
	/// sub-item. A non-null source is merged into: fields absent from the input keep their prior
	/// values, and a field that appears twice is overwritten, so the last occurrence wins.
	/// </summary>
	private static AdventureAgreeChanceResult Read(AdventureAgreeChanceResult source, ProtoReader reader) {
		AdventureAgreeChanceResult message = source;
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			int intValue;
			switch (num) {
			case 1:
				// The instance is created on the first field seen rather than up front, so a
				// caller-supplied object is reused. NoteObject registers a new instance with the
				// reader's reference tracking as soon as it exists.
				if (message == null) ProtoReader.NoteObject((message = new AdventureAgreeChanceResult()), reader);
				intValue = reader.ReadInt32();
				message.type = intValue;
				break;
			case 2:
				if (message == null) ProtoReader.NoteObject((message = new AdventureAgreeChanceResult()), reader);
				intValue = reader.ReadInt32();
				message.value = intValue;
				break;
			case 1000:
				if (message == null) ProtoReader.NoteObject((message = new AdventureAgreeChanceResult()), reader);
				// Passing the existing Response lets the nested read merge into it instead of
				// replacing it; the result is stored back only when it is non-null.
				Response value = message.response;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				Response read = Read(value, reader);
				ProtoReader.EndSubItem(token, reader);
				Response response = read;
				if (response != null) message.response = response;
				break;
			default:
				// Unknown field numbers are skipped according to their wire type instead of being
				// rejected, so input carrying unlisted fields still decodes.
				if (message == null) ProtoReader.NoteObject((message = new AdventureAgreeChanceResult()), reader);
				reader.SkipField();
				break;
			}
		}
		// Input with no fields at all still returns a new default instance instead of null.
		if (message == null) ProtoReader.NoteObject((message = new AdventureAgreeChanceResult()), reader);
		return message;
	}
	private static void Write(AdventureTryChanceResult source, ProtoWriter writer) {
		AdventureTryChanceResult message = source;
		if (message.GetType() != typeof(AdventureTryChanceResult)) TypeModel.ThrowUnexpectedSubtype(typeof(AdventureTryChanceResult), message.GetType());
		int dice = message.dice;
		if (dice != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(dice, writer);
		}
		int remainChance = message.remainChance;
		if (remainChance != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(remainChance, writer);
		}
		// gold is 64-bit and written as a varint. A negative value, like a negative int in the
		// other fields, is sign-extended and takes the full ten varint bytes.
		long gold = message.gold;
		if (gold != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt64(gold, writer);
		}
		Response response = message.response;
		if (response != null) {
			ProtoWriter.WriteFieldHeader(1000, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(response, writer);
			Write(response, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}
	private static AdventureTryChanceResult Read(AdventureTryChanceResult source, ProtoReader reader) {
		AdventureTryChanceResult message = source;
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			int intValue;
			switch (num) {
			case 1:
				if (message == null) ProtoReader.NoteObject((message = new AdventureTryChanceResult()), reader);
				intValue = reader.ReadInt32();
				message.dice = intValue;
				break;
			case 2:
				if (message == null) ProtoReader.NoteObject((message = new AdventureTryChanceResult()), reader);
				intValue = reader.ReadInt32();
				message.remainChance = intValue;
				break;
			case 3:
				if (message == null) ProtoReader.NoteObject((message = new AdventureTryChanceResult()), reader);
				// Field 3 is read as 64-bit, so values beyond the int range survive a round trip.
				long longValue = reader.ReadInt64();
				message.gold = longValue;
				break;
			case 1000:
				if (message == null) ProtoReader.NoteObject((message = new AdventureTryChanceResult()), reader);
				Response value = message.response;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				Response read = Read(value, reader);
				ProtoReader.EndSubItem(token, reader);
				Response response = read;
				if (response != null) message.response = response;
				break;
			default:
				if (message == null) ProtoReader.NoteObject((message = new AdventureTryChanceResult()), reader);
				reader.SkipField();
				break;
			}
		}
		if (message == null) ProtoReader.NoteObject((message = new AdventureTryChanceResult()), reader);
		return message;
	}
	/// <summary>
	/// Field numbers must match the reader below (1 itemId, 2 count, 1000 response). Changing one
	/// side alone makes the other side skip the value as an unknown field.
	/// </summary>
	private static void Write(ItemParm source, ProtoWriter writer) {
		ItemParm message = source;
		if (message.GetType() != typeof(ItemParm)) TypeModel.ThrowUnexpectedSubtype(typeof(ItemParm), message.GetType());
		int itemId = message.itemId;
		if (itemId != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(itemId, writer);
		}
		int count = message.count;
		if (count != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(count, writer);
		}
		Response response = message.response;
		if (response != null) {
			ProtoWriter.WriteFieldHeader(1000, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(response, writer);
			Write(response, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}
	private static ItemParm Read(ItemParm source, ProtoReader reader) {
		ItemParm message = source;
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			int intValue;
			switch (num) {
			case 1:
				if (message == null) ProtoReader.NoteObject((message = new ItemParm()), reader);
				intValue = reader.ReadInt32();
				message.itemId = intValue;
				break;
			case 2:
				if (message == null) ProtoReader.NoteObject((message = new ItemParm()), reader);
				intValue = reader.ReadInt32();
				message.count = intValue;
				break;
			case 1000:
				if (message == null) ProtoReader.NoteObject((message = new ItemParm()), reader);
				Response value = message.response;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				Response read = Read(value, reader);
				ProtoReader.EndSubItem(token, reader);
				Response response = read;
				if (response != null) message.response = response;
				break;
			default:
				if (message == null) ProtoReader.NoteObject((message = new ItemParm()), reader);
				reader.SkipField();
				break;
			}
		}
		if (message == null) ProtoReader.NoteObject((message = new ItemParm()), reader);
		return message;
	}
	private static void Write(ItemUseResult source, ProtoWriter writer) {
		ItemUseResult message = source;
		if (message.GetType() != typeof(ItemUseResult)) TypeModel.ThrowUnexpectedSubtype(typeof(ItemUseResult), message.GetType());
		int itemId = message.itemId;
		if (itemId != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(itemId, writer);
		}
		int count = message.count;
		if (count != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(count, writer);
		}
		int cost = message.cost;
		if (cost != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(cost, writer);
		}
		int repeat = message.repeat;
		if (repeat != 0) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(repeat, writer);
		}
		// Repeated field 5 is written unpacked: each element gets its own header and
		// length-prefixed sub-message, so three effects produce three field-5 entries. A null list
		// and an empty list both write nothing, and a reader cannot tell them apart.
		List<ItemUseEffect> results = message.results;
		if (results != null) {
			List<ItemUseEffect> list = results;
			foreach (ItemUseEffect effect in list) {
				ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
				SubItemToken effectToken = ProtoWriter.StartSubItem(effect, writer);
				Write(effect, writer);
				ProtoWriter.EndSubItem(effectToken, writer);
			}
		}
		Response response = message.response;
		if (response != null) {
			ProtoWriter.WriteFieldHeader(1000, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(response, writer);
			Write(response, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}
	private static ItemUseResult Read(ItemUseResult source, ProtoReader reader) {
		ItemUseResult message = source;
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			int intValue;
			switch (num) {
			case 1:
				if (message == null) ProtoReader.NoteObject((message = new ItemUseResult()), reader);
				intValue = reader.ReadInt32();
				message.itemId = intValue;
				break;
			case 2:
				if (message == null) ProtoReader.NoteObject((message = new ItemUseResult()), reader);
				intValue = reader.ReadInt32();
				message.count = intValue;
				break;
			case 3:
				if (message == null) ProtoReader.NoteObject((message = new ItemUseResult()), reader);
				intValue = reader.ReadInt32();
				message.cost = intValue;
				break;
			case 4:
				if (message == null) ProtoReader.NoteObject((message = new ItemUseResult()), reader);
				intValue = reader.ReadInt32();
				message.repeat = intValue;
				break;
			case 5:
				if (message == null) ProtoReader.NoteObject((message = new ItemUseResult()), reader);
				// Appends to an existing list instead of replacing it, so merging into an object
				// that already holds effects keeps them.
				List<ItemUseEffect> existing = message.results;
				List<ItemUseEffect> list = existing == null ? new List<ItemUseEffect>() : existing;
				// Remembers the current field number so the loop below keeps consuming consecutive
				// field-5 entries.
				intValue = reader.FieldNumber;
				do {
					SubItemToken effectToken = ProtoReader.StartSubItem(reader);
					// Each element is read into a fresh object by passing a null source, so no
					// earlier effect is merged into it.
					ItemUseEffect effect = Read((ItemUseEffect)null, reader);
					ProtoReader.EndSubItem(effectToken, reader);
					list.Add(effect);
				} while (reader.TryReadFieldHeader(intValue));
				// The list is assigned only when a new one was created. Example: with results null
				// and two adjacent entries, a new list of 2 is assigned. With results already
				// holding 1, the same instance grows to 3 and is not reassigned. A later,
				// non-adjacent field-5 entry re-enters this case and appends to the assigned list.
				List<ItemUseEffect> results = existing == list ? null : list;
				if (results != null) message.results = results;
				break;
			case 1000:
				if (message == null) ProtoReader.NoteObject((message = new ItemUseResult()), reader);
				Response value = message.response;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				Response read = Read(value, reader);
				ProtoReader.EndSubItem(token, reader);
				Response response = read;
				if (response != null) message.response = response;
				break;
			default:
				if (message == null) ProtoReader.NoteObject((message = new ItemUseResult()), reader);
				reader.SkipField();
				break;
			}
		}
		if (message == null) ProtoReader.NoteObject((message = new ItemUseResult()), reader);
		return message;
	}
	private static void Write(ItemUseEffect source, ProtoWriter writer) {
		ItemUseEffect message = source;
		if (message.GetType() != typeof(ItemUseEffect)) TypeModel.ThrowUnexpectedSubtype(typeof(ItemUseEffect), message.GetType());
		ItemUseEffect.ResultType type = message.type;
		// EVIL is the wire value 0 and is treated as the default, so it is never written. A reader
		// that sees no field 1 leaves type at its existing value, which is the enum default on a
		// fresh object.
		if (type != ItemUseEffect.ResultType.EVIL) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			// Each enum member maps to an explicit wire number, so the encoding does not depend on
			// the enum's underlying values.
			switch (type) {
			case ItemUseEffect.ResultType.EVIL:
				ProtoWriter.WriteInt32(0, writer);
				break;
			case ItemUseEffect.ResultType.HONOR:
				ProtoWriter.WriteInt32(1, writer);
				break;
			case ItemUseEffect.ResultType.GOODS:
				ProtoWriter.WriteInt32(2, writer);
				break;
			case ItemUseEffect.ResultType.ADV_ADD_DICE_CNT:
				ProtoWriter.WriteInt32(3, writer);
				break;
			case ItemUseEffect.ResultType.ADV_DOUBLE_DICE:
				ProtoWriter.WriteInt32(4, writer);
				break;
			case ItemUseEffect.ResultType.ADV_GOLD_GAIN:
				ProtoWriter.WriteInt32(5, writer);
				break;
			case ItemUseEffect.ResultType.ADV_GOLD_GAIN_LOSS:
				ProtoWriter.WriteInt32(6, writer);
				break;
			case ItemUseEffect.ResultType.ADV_PROTECT_HIGH_LOW:
				ProtoWriter.WriteInt32(7, writer);
				break;
			default:
				// A value outside the eight listed members throws through the library's enum
				// exception instead of writing an arbitrary number.
				ProtoWriter.ThrowEnumException(writer, type);
				break;
			}
		}
		int value = message.value;
		if (value != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(value, writer);
		}
		Goods goods = message.goods;
		if (goods != null) {
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(goods, writer);
			Write(goods, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}
	private static ItemUseEffect Read(ItemUseEffect source, ProtoReader reader) {
		ItemUseEffect.ResultType resultType;
		ItemUseEffect message = source;
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			int intValue;
			switch (num) {
			case 1:
				if (message == null) ProtoReader.NoteObject((message = new ItemUseEffect()), reader);
				intValue = reader.ReadInt32();
				// Wire numbers 0 to 7 map back to the same members the writer uses; for example, 5
				// becomes ADV_GOLD_GAIN. An explicit 0 on the wire also decodes to EVIL.
				switch (intValue) {
				case 0:
					resultType = ItemUseEffect.ResultType.EVIL;
					break;
				case 1:
					resultType = ItemUseEffect.ResultType.HONOR;
					break;
				case 2:
					resultType = ItemUseEffect.ResultType.GOODS;
					break;
				case 3:
					resultType = ItemUseEffect.ResultType.ADV_ADD_DICE_CNT;
					break;
				case 4:
					resultType = ItemUseEffect.ResultType.ADV_DOUBLE_DICE;
					break;
				case 5:
					resultType = ItemUseEffect.ResultType.ADV_GOLD_GAIN;
					break;
				case 6:
					resultType = ItemUseEffect.ResultType.ADV_GOLD_GAIN_LOSS;
					break;
				case 7:
					resultType = ItemUseEffect.ResultType.ADV_PROTECT_HIGH_LOW;
					break;
				default:
					// Numbers outside 0 to 7 throw. The default assignment after the throw only
					// gives the compiler a definitely assigned value.
					reader.ThrowEnumException(typeof(ItemUseEffect.ResultType), intValue);
					resultType = default(ItemUseEffect.ResultType);
					break;
				}
				message.type = resultType;
				break;
			case 2:
				if (message == null) ProtoReader.NoteObject((message = new ItemUseEffect()), reader);
				intValue = reader.ReadInt32();
				message.value = intValue;
				break;
			case 3:
				if (message == null) ProtoReader.NoteObject((message = new ItemUseEffect()), reader);
				// Goods at field 3 follows the same nesting pattern: the existing object is passed
				// in for merging and is replaced only by a non-null result.
				Goods value = message.goods;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				Goods read = Read(value, reader);
				ProtoReader.EndSubItem(token, reader);
				Goods goods = read;
				if (goods != null) message.goods = goods;
				break;
			default:
				if (message == null) ProtoReader.NoteObject((message = new ItemUseEffect()), reader);
				reader.SkipField();
				break;
			}
		}
		if (message == null) ProtoReader.NoteObject((message = new ItemUseEffect()), reader);
		return message;
	}
	private static void Write(PayloadResult source, ProtoWriter writer) {
		PayloadResult message = source;
		if (message.GetType() != typeof(PayloadResult)) TypeModel.ThrowUnexpectedSubtype(typeof(PayloadResult), message.GetType());
		string itemId = message.itemId;
		// Null strings are omitted, but an empty string is not null and is written as a
		// zero-length field.
		if (itemId != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(itemId, writer);
		}
		string payload = message.payload;
		if (payload != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(payload, writer);
		}
		Response response = message.response;
		if (response != null) {
			ProtoWriter.WriteFieldHeader(1000, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(response, writer);
			Write(response, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}
	private static PayloadResult Read(PayloadResult source, ProtoReader reader) {
		PayloadResult message = source;
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			string text;
			switch (num) {
			case 1:
				if (message == null) ProtoReader.NoteObject((message = new PayloadResult()), reader);
				text = reader.ReadString();
				// Only a non-null result overwrites, so if ReadString yields null the previous
				// itemId survives.
				if (text != null) message.itemId = text;
				break;
			case 2:
				if (message == null) ProtoReader.NoteObject((message = new PayloadResult()), reader);
				text = reader.ReadString();
				if (text != null) message.payload = text;
				break;
			case 1000:
				if (message == null) ProtoReader.NoteObject((message = new PayloadResult()), reader);
				Response value = message.response;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				Response read = Read(value, reader);
				ProtoReader.EndSubItem(token, reader);
				Response response = read;
				if (response != null) message.response = response;
				break;
			default:
				if (message == null) ProtoReader.NoteObject((message = new PayloadResult()), reader);
				reader.SkipField();
				break;
			}
		}
		if (message == null) ProtoReader.NoteObject((message = new PayloadResult()), reader);
		return message;
	}
	/// <summary>
	/// The header is always written, with no default omission. Only GOOGLE, IOS and ONESTORE have
	/// wire numbers (1 to 3). Any other value, including an unset default not listed here, throws.
	/// </summary>
	private static void Write(PaymentType source, ProtoWriter writer) {
		PaymentType paymentType = source;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		switch (paymentType) {
		case PaymentType.GOOGLE:
			ProtoWriter.WriteInt32(1, writer);
			break;
		case PaymentType.IOS:
			ProtoWriter.WriteInt32(2, writer);
			break;
		case PaymentType.ONESTORE:
			ProtoWriter.WriteInt32(3, writer);
			break;
		default:
			ProtoWriter.ThrowEnumException(writer, paymentType);
			break;
		}
	}
	/// <summary>
	/// Like the other readers, it merges into a given instance and creates one on the first field
	/// otherwise. Field 3 is a nested TimelineEvent merged into any existing one.
	/// </summary>
	private static SendWorldTimelineParam Read(SendWorldTimelineParam source, ProtoReader reader) {
		SendWorldTimelineParam message = source;
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			int intValue;
			switch (num) {
			case 1:
				if (message == null) ProtoReader.NoteObject((message = new SendWorldTimelineParam()), reader);
				intValue = reader.ReadInt32();
				// Field 1 is a plain int here with no enum table, so any value, including a
				// negative one, is stored as read.
				message.type = intValue;
				break;
			case 2:
				if (message == null) ProtoReader.NoteObject((message = new SendWorldTimelineParam()), reader);
				string text = reader.ReadString();
				if (text != null) message.memo = text;
				break;
			case 3:
				if (message == null) ProtoReader.NoteObject((message = new SendWorldTimelineParam()), reader);
				TimelineEvent value = message.timelineEvent;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				TimelineEvent read = Read(value, reader);
				ProtoReader.EndSubItem(token, reader);
				TimelineEvent timelineEvent = read;
				if (timelineEvent != null) message.timelineEvent = timelineEvent;
				break;
			default:
				if (message == null) ProtoReader.NoteObject((message = new SendWorldTimelineParam()), reader);
				reader.SkipField();
				break;
			}
		}
		if (message == null) ProtoReader.NoteObject((message = new SendWorldTimelineParam()), reader);
		return message;
	}
}
