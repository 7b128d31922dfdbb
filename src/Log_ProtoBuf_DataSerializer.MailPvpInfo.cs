/*
 * Converts several message types to and from the protocol buffer wire format, using protobuf-net's
 * low-level ProtoWriter and ProtoReader. Each Write overload first rejects subclasses, then emits
 * fields in ascending field-number order, leaving out zero, false and null values. Each Read
 * overload loops over field headers until the reader reports the end of the current message,
 * creating the target object on first need, and dispatching on field number. Nested messages go
 * through StartSubItem and EndSubItem around a recursive call to the matching overload, so the
 * reader and writer calls have to stay paired.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Log_ProtoBuf_Data;

public sealed partial class Log_ProtoBuf_DataSerializer : TypeModel
{
	/// <summary>
	/// Maps a wire integer onto PaymentType. For example, 1 gives GOOGLE and 3 gives ONESTORE. Any
	/// other number, including 0, goes to ThrowEnumException instead of producing a value.
	/// </summary>
	private static PaymentType Read(PaymentType value, ProtoReader reader)
	{
		PaymentType result = default(PaymentType);
		// The number is read as a varint Int32, so the caller must already have consumed a
		// Variant-typed field header for this to line up.
		int number = reader.ReadInt32();
		switch (number)
		{
		case 1:
			result = PaymentType.GOOGLE;
			break;
		case 2:
			result = PaymentType.IOS;
			break;
		case 3:
			result = PaymentType.ONESTORE;
			break;
		default:
			reader.ThrowEnumException(typeof(PaymentType), number);
			break;
		}
		return result;
	}

	/// <summary>
	/// Fields are written in order 1 to 4. A field holding its default (null, 0 or false) produces
	/// no bytes, so a reader cannot tell it apart from a missing field.
	/// </summary>
	private static void Write(ApplyPaymentParam instance, ProtoWriter writer)
	{
		// Only the exact type is accepted. An instance of a derived class throws here, because the
		// fields it adds would otherwise be silently dropped.
		if (((object)instance).GetType() != typeof(ApplyPaymentParam))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ApplyPaymentParam), ((object)instance).GetType());
		}
		string purchaseData = instance.purchaseData;
		// Only null is left out. An empty string is not null, so it still gets a header and a
		// zero-length payload.
		if (purchaseData != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(purchaseData, writer);
		}
		string signature = instance.signature;
		if (signature != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(signature, writer);
		}
		// The value is an int, not PaymentType, so it is written as a raw varint with no enum
		// check. Zero is omitted, which matches the enum reader rejecting 0.
		int paymentType = instance.paymentType;
		if (paymentType != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(paymentType, writer);
		}
		bool isTest = instance.isTest;
		if (isTest)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(isTest, writer);
		}
	}

	/// <summary>
	/// Merges the wire fields into instance, or into a new object if instance is null. A field that
	/// appears twice leaves the later value in place, because each case simply overwrites.
	/// </summary>
	private static ApplyPaymentParam Read(ApplyPaymentParam instance, ProtoReader reader)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the stream or of the enclosing sub-item, which
		// ends the loop. A positive value is the field number.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				// The object is created lazily, on the first field seen. NoteObject registers it
				// with the reader straight away, before any further reading.
				if (instance == null)
				{
					object obj = (instance = new ApplyPaymentParam());
					ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				string purchaseData = reader.ReadString();
				// A null result leaves any existing value untouched, so merging into a populated
				// instance keeps its old text.
				if (purchaseData != null)
				{
					instance.purchaseData = purchaseData;
				}
				break;
			}
			case 2:
			{
				if (instance == null)
				{
					object obj2 = (instance = new ApplyPaymentParam());
					ProtoBuf.ProtoReader.NoteObject(obj2, reader);
				}
				string signature = reader.ReadString();
				if (signature != null)
				{
					instance.signature = signature;
				}
				break;
			}
			case 3:
				if (instance == null)
				{
					object obj3 = (instance = new ApplyPaymentParam());
					ProtoBuf.ProtoReader.NoteObject(obj3, reader);
				}
				// Stored as a plain int with no enum check, so out-of-range numbers are accepted
				// here unlike in the PaymentType reader.
				instance.paymentType = reader.ReadInt32();
				break;
			case 4:
				if (instance == null)
				{
					object obj4 = (instance = new ApplyPaymentParam());
					ProtoBuf.ProtoReader.NoteObject(obj4, reader);
				}
				instance.isTest = reader.ReadBoolean();
				break;
			// Unknown field numbers are skipped according to their wire type, so newer senders
			// with extra fields can still be read.
			default:
				if (instance == null)
				{
					object obj5 = (instance = new ApplyPaymentParam());
					ProtoBuf.ProtoReader.NoteObject(obj5, reader);
				}
				reader.SkipField();
				break;
			}
		}
		// An empty message still yields a new object rather than null, so callers always receive
		// an instance.
		if (instance == null)
		{
			object obj6 = (instance = new ApplyPaymentParam());
			ProtoBuf.ProtoReader.NoteObject(obj6, reader);
		}
		return instance;
	}

	/// <summary>
	/// Writes fields 1 to 7 in order. The id and limit fields are 64-bit varints, and goods is
	/// nested as a length-delimited sub-message.
	/// </summary>
	private static void Write(UserMail instance, ProtoWriter writer)
	{
		if (((object)instance).GetType() != typeof(UserMail))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UserMail), ((object)instance).GetType());
		}
		long id = instance.id;
		if (id != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(id, writer);
		}
		string title = instance.title;
		if (title != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(title, writer);
		}
		string description = instance.description;
		if (description != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(description, writer);
		}
		Goods goods = instance.goods;
		if (goods != null)
		{
			// The String wire type here means length-delimited. StartSubItem and EndSubItem frame
			// the bytes of the nested Write so the reader knows where goods ends.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)goods, writer);
			Write(goods, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		long limit = instance.limit;
		if (limit != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(limit, writer);
		}
		bool paid = instance.paid;
		if (paid)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(paid, writer);
		}
		int icon = instance.icon;
		if (icon != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(icon, writer);
		}
	}

	/// <summary>
	/// Same merge pattern as the other readers. Field 4 reuses any goods already on the instance so
	/// that its nested fields merge rather than replace.
	/// </summary>
	private static UserMail Read(UserMail instance, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					object obj = (instance = new UserMail());
					ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				instance.id = reader.ReadInt64();
				break;
			case 2:
			{
				if (instance == null)
				{
					object obj2 = (instance = new UserMail());
					ProtoBuf.ProtoReader.NoteObject(obj2, reader);
				}
				string title = reader.ReadString();
				if (title != null)
				{
					instance.title = title;
				}
				break;
			}
			case 3:
			{
				if (instance == null)
				{
					object obj3 = (instance = new UserMail());
					ProtoBuf.ProtoReader.NoteObject(obj3, reader);
				}
				string description = reader.ReadString();
				if (description != null)
				{
					instance.description = description;
				}
				break;
			}
			case 4:
			{
				if (instance == null)
				{
					object obj4 = (instance = new UserMail());
					ProtoBuf.ProtoReader.NoteObject(obj4, reader);
				}
				// The existing goods object, possibly null, is passed down. The nested Read fills
				// it in or creates one, bounded by the sub-item token.
				Goods goods = instance.goods;
				SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				Goods goods2 = Read(goods, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				// The nested Read always returns an object, so this assignment replaces a null
				// goods with the newly read one.
				if (goods2 != null)
				{
					instance.goods = goods2;
				}
				break;
			}
			case 5:
				if (instance == null)
				{
					object obj5 = (instance = new UserMail());
					ProtoBuf.ProtoReader.NoteObject(obj5, reader);
				}
				instance.limit = reader.ReadInt64();
				break;
			case 6:
				if (instance == null)
				{
					object obj6 = (instance = new UserMail());
					ProtoBuf.ProtoReader.NoteObject(obj6, reader);
				}
				instance.paid = reader.ReadBoolean();
				break;
			case 7:
				if (instance == null)
				{
					object obj7 = (instance = new UserMail());
					ProtoBuf.ProtoReader.NoteObject(obj7, reader);
				}
				instance.icon = reader.ReadInt32();
				break;
			default:
				if (instance == null)
				{
					object obj8 = (instance = new UserMail());
					ProtoBuf.ProtoReader.NoteObject(obj8, reader);
				}
				reader.SkipField();
				break;
			}
		}
		if (instance == null)
		{
			object obj9 = (instance = new UserMail());
			ProtoBuf.ProtoReader.NoteObject(obj9, reader);
		}
		return instance;
	}

	/// <summary>
	/// Each list entry is written as its own field-1 record, with a fresh header and length prefix.
	/// A list of three mails therefore yields three field-1 records, and an empty list writes
	/// nothing.
	/// </summary>
	private static void Write(UserMailList instance, ProtoWriter writer)
	{
		if (((object)instance).GetType() != typeof(UserMailList))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UserMailList), ((object)instance).GetType());
		}
		System.Collections.Generic.List<UserMail> mails = instance.mails;
		if (mails != null)
		{
			System.Collections.Generic.List<UserMail> list = mails;
			foreach (UserMail item in list)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)item, writer);
				Write(item, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		Response response = instance.response;
		if (response != null)
		{
			// The response is carried under field 1000, far from the mail entries, and is nested
			// as a sub-message.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1000, WireType.String, writer);
			SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem((object)response, writer);
			Write(response, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
		}
	}

	/// <summary>
	/// Rebuilds a mail list. Consecutive field-1 records are gathered in one pass, and the
	/// field-1000 response is merged into any existing one.
	/// </summary>
	private static UserMailList Read(UserMailList instance, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				// Field 1 creates the instance before touching mails, since instance may still be
				// null on the first field.
				if (instance == null)
				{
					object obj = (instance = new UserMailList());
					ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				// list5 remembers the original reference. If there was no list, a new one is built
				// and later stored, while an existing list is appended to in place.
				System.Collections.Generic.List<UserMail> list4 = instance.mails;
				System.Collections.Generic.List<UserMail> list5 = list4;
				if (list4 == null)
				{
					list4 = new System.Collections.Generic.List<UserMail>();
				}
				int fieldNumber = reader.FieldNumber;
				// A do-while is used because the first header is already consumed.
				// TryReadFieldHeader then takes further headers only while they repeat this same
				// field number.
				do
				{
					System.Collections.Generic.List<UserMail> obj2 = list4;
					SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// Each element is read into a new UserMail (default is null), so entries never
					// share or merge state.
					UserMail item = Read(default(UserMail), reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					obj2.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// list5 becomes non-null only when a new list was created. An existing list is
				// already updated, so no reassignment is needed.
				list5 = ((list5 != list4) ? list4 : null);
				if (list5 != null)
				{
					instance.mails = list5;
				}
				break;
			}
			case 1000:
			{
				if (instance == null)
				{
					object obj3 = (instance = new UserMailList());
					ProtoBuf.ProtoReader.NoteObject(obj3, reader);
				}
				Response response = instance.response;
				SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				// The existing response is handed down to be merged into, and the result is
				// written back only when non-null.
				Response response2 = Read(response, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(token2, reader);
				if (response2 != null)
				{
					instance.response = response2;
				}
				break;
			}
			default:
				if (instance == null)
				{
					object obj4 = (instance = new UserMailList());
					ProtoBuf.ProtoReader.NoteObject(obj4, reader);
				}
				reader.SkipField();
				break;
			}
		}
		if (instance == null)
		{
			object obj5 = (instance = new UserMailList());
			ProtoBuf.ProtoReader.NoteObject(obj5, reader);
		}
		return instance;
	}

	/// <summary>
	/// Writes fields 1 to 11 and then the nested response. Note that response uses field 100 here,
	/// not the 1000 used by UserMailList, so the two layouts are not interchangeable.
	/// </summary>
	private static void Write(PvpInfo instance, ProtoWriter writer)
	{
		if (((object)instance).GetType() != typeof(PvpInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PvpInfo), ((object)instance).GetType());
		}
		int score = instance.score;
		if (score != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(score, writer);
		}
		int rank = instance.rank;
		if (rank != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(rank, writer);
		}
		int rankRate = instance.rankRate;
		if (rankRate != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(rankRate, writer);
		}
		int cntWin = instance.cntWin;
		if (cntWin != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(cntWin, writer);
		}
		int cntBattle = instance.cntBattle;
		if (cntBattle != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(cntBattle, writer);
		}
		// The 64-bit fields lastMatchRefresh and lastTicketTime use WriteInt64. Reading them with
		// ReadInt32 would truncate or fail, so reader and writer types must stay matched.
		long lastMatchRefresh = instance.lastMatchRefresh;
		if (lastMatchRefresh != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(lastMatchRefresh, writer);
		}
		int ticket = instance.ticket;
		if (ticket != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(ticket, writer);
		}
		long lastTicketTime = instance.lastTicketTime;
		if (lastTicketTime != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(lastTicketTime, writer);
		}
		int tier = instance.tier;
		if (tier != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(tier, writer);
		}
		int season = instance.season;
		if (season != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(season, writer);
		}
		// A bool is written only when true, so false and absent look the same on the wire.
		bool isRewardGet = instance.isRewardGet;
		if (isRewardGet)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(isRewardGet, writer);
		}
		Response response = instance.response;
		if (response != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(100, WireType.String, writer);
			SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)response, writer);
			Write(response, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// Reads each of fields 1 to 11 with the reader type that matches its Write counterpart. Field
	/// 100 merges a nested response, and unknown fields are skipped.
	/// </summary>
	private static PvpInfo Read(PvpInfo instance, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					object obj = (instance = new PvpInfo());
					ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				instance.score = reader.ReadInt32();
				break;
			case 2:
				if (instance == null)
				{
					object obj2 = (instance = new PvpInfo());
					ProtoBuf.ProtoReader.NoteObject(obj2, reader);
				}
				instance.rank = reader.ReadInt32();
				break;
			case 3:
				if (instance == null)
				{
					object obj3 = (instance = new PvpInfo());
					ProtoBuf.ProtoReader.NoteObject(obj3, reader);
				}
				instance.rankRate = reader.ReadInt32();
				break;
			case 4:
				if (instance == null)
				{
					object obj4 = (instance = new PvpInfo());
					ProtoBuf.ProtoReader.NoteObject(obj4, reader);
				}
				instance.cntWin = reader.ReadInt32();
				break;
			case 5:
				if (instance == null)
				{
					object obj5 = (instance = new PvpInfo());
					ProtoBuf.ProtoReader.NoteObject(obj5, reader);
				}
				instance.cntBattle = reader.ReadInt32();
				break;
			case 6:
				if (instance == null)
				{
					object obj6 = (instance = new PvpInfo());
					ProtoBuf.ProtoReader.NoteObject(obj6, reader);
				}
				instance.lastMatchRefresh = reader.ReadInt64();
				break;
			case 7:
				if (instance == null)
				{
					object obj7 = (instance = new PvpInfo());
					ProtoBuf.ProtoReader.NoteObject(obj7, reader);
				}
				instance.ticket = reader.ReadInt32();
				break;
			case 8:
				if (instance == null)
				{
					object obj8 = (instance = new PvpInfo());
					ProtoBuf.ProtoReader.NoteObject(obj8, reader);
				}
				instance.lastTicketTime = reader.ReadInt64();
				break;
			case 9:
				if (instance == null)
				{
					object obj9 = (instance = new PvpInfo());
					ProtoBuf.ProtoReader.NoteObject(obj9, reader);
				}
				instance.tier = reader.ReadInt32();
				break;
			case 10:
				if (instance == null)
				{
					object obj10 = (instance = new PvpInfo());
					ProtoBuf.ProtoReader.NoteObject(obj10, reader);
				}
				instance.season = reader.ReadInt32();
				break;
			case 11:
				if (instance == null)
				{
					object obj11 = (instance = new PvpInfo());
					ProtoBuf.ProtoReader.NoteObject(obj11, reader);
				}
				instance.isRewardGet = reader.ReadBoolean();
				break;
			// Field 100 is length-delimited. The sub-item token confines the nested Read to the
			// response bytes, so the outer loop resumes right after it.
			case 100:
			{
				if (instance == null)
				{
					object obj12 = (instance = new PvpInfo());
					ProtoBuf.ProtoReader.NoteObject(obj12, reader);
				}
				Response response = instance.response;
				SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				Response response2 = Read(response, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				if (response2 != null)
				{
					instance.response = response2;
				}
				break;
			}
			default:
				if (instance == null)
				{
					object obj13 = (instance = new PvpInfo());
					ProtoBuf.ProtoReader.NoteObject(obj13, reader);
				}
				reader.SkipField();
				break;
			}
		}
		if (instance == null)
		{
			object obj14 = (instance = new PvpInfo());
			ProtoBuf.ProtoReader.NoteObject(obj14, reader);
		}
		return instance;
	}

	/// <summary>
	/// Writes fields 1 to 11 in order. The eight int fields (1 to 7 and 9) are varints, field 8 is
	/// a nested message, and fields 10 and 11 are 4-byte floats.
	/// </summary>
	private static void Write(PvpHero instance, ProtoWriter writer)
	{
		if (((object)instance).GetType() != typeof(PvpHero))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PvpHero), ((object)instance).GetType());
		}
		int id = instance.id;
		if (id != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
		}
		int dataId = instance.dataId;
		if (dataId != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(dataId, writer);
		}
		int bp = instance.bp;
		if (bp != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(bp, writer);
		}
		int tp = instance.tp;
		if (tp != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(tp, writer);
		}
		int ep = instance.ep;
		if (ep != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(ep, writer);
		}
		int skill = instance.skill;
		if (skill != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(skill, writer);
		}
		int level = instance.level;
		if (level != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(level, writer);
		}
		HeroGradeOptions gradeOptions = instance.gradeOptions;
		if (gradeOptions != null)
		{
			// gradeOptions is written between the level and hp fields, keeping the ascending
			// field-number order.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
			SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)gradeOptions, writer);
			Write(gradeOptions, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		int hp = instance.hp;
		if (hp != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(hp, writer);
		}
		// Floats use the Fixed32 wire type, a fixed four bytes each. Since -0f equals 0f, a
		// negative zero is also left out, while NaN is not equal to 0 and is written.
		float aggressive = instance.aggressive;
		if (aggressive != 0f)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, WireType.Fixed32, writer);
			global::ProtoBuf.ProtoWriter.WriteSingle(aggressive, writer);
		}
		float aggressive_dec = instance.aggressive_dec;
		if (aggressive_dec != 0f)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, WireType.Fixed32, writer);
			global::ProtoBuf.ProtoWriter.WriteSingle(aggressive_dec, writer);
		}
	}

	/// <summary>
	/// Mirrors the PvpHero Write. Each case re-checks for a null instance, because fields can
	/// arrive in any order and the first one seen must create the object.
	/// </summary>
	private static PvpHero Read(PvpHero instance, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					object obj = (instance = new PvpHero());
					ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				instance.id = reader.ReadInt32();
				break;
			case 2:
				if (instance == null)
				{
					object obj2 = (instance = new PvpHero());
					ProtoBuf.ProtoReader.NoteObject(obj2, reader);
				}
				instance.dataId = reader.ReadInt32();
				break;
			case 3:
				if (instance == null)
				{
					object obj3 = (instance = new PvpHero());
					ProtoBuf.ProtoReader.NoteObject(obj3, reader);
				}
				instance.bp = reader.ReadInt32();
				break;
			case 4:
				if (instance == null)
				{
					object obj4 = (instance = new PvpHero());
					ProtoBuf.ProtoReader.NoteObject(obj4, reader);
				}
				instance.tp = reader.ReadInt32();
				break;
			case 5:
				if (instance == null)
				{
					object obj5 = (instance = new PvpHero());
					ProtoBuf.ProtoReader.NoteObject(obj5, reader);
				}
				instance.ep = reader.ReadInt32();
				break;
			case 6:
				if (instance == null)
				{
					object obj6 = (instance = new PvpHero());
					ProtoBuf.ProtoReader.NoteObject(obj6, reader);
				}
				instance.skill = reader.ReadInt32();
				break;
			case 7:
				if (instance == null)
				{
					object obj7 = (instance = new PvpHero());
					ProtoBuf.ProtoReader.NoteObject(obj7, reader);
				}
				instance.level = reader.ReadInt32();
				break;
			case 8:
			{
				if (instance == null)
				{
					object obj8 = (instance = new PvpHero());
					ProtoBuf.ProtoReader.NoteObject(obj8, reader);
				}
				// The existing gradeOptions is merged into when present, otherwise the nested Read
				// creates it.
				HeroGradeOptions gradeOptions = instance.gradeOptions;
				SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				HeroGradeOptions heroGradeOptions = Read(gradeOptions, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				if (heroGradeOptions != null)
				{
					instance.gradeOptions = heroGradeOptions;
				}
				break;
			}
			case 9:
				if (instance == null)
				{
					object obj9 = (instance = new PvpHero());
					ProtoBuf.ProtoReader.NoteObject(obj9, reader);
				}
				instance.hp = reader.ReadInt32();
				break;
			case 10:
				if (instance == null)
				{
					object obj10 = (instance = new PvpHero());
					ProtoBuf.ProtoReader.NoteObject(obj10, reader);
				}
				// ReadSingle matches the Fixed32 encoding used by Write. A field with any other
				// wire type under number 10 would not decode as a float.
				instance.aggressive = reader.ReadSingle();
				break;
			case 11:
				if (instance == null)
				{
					object obj11 = (instance = new PvpHero());
					ProtoBuf.ProtoReader.NoteObject(obj11, reader);
				}
				instance.aggressive_dec = reader.ReadSingle();
				break;
			default:
				if (instance == null)
				{
					object obj12 = (instance = new PvpHero());
					ProtoBuf.ProtoReader.NoteObject(obj12, reader);
				}
				reader.SkipField();
				break;
			}
		}
		// When no fields were read at all, a default PvpHero is still created, registered and
		// returned.
		if (instance == null)
		{
			object obj13 = (instance = new PvpHero());
			ProtoBuf.ProtoReader.NoteObject(obj13, reader);
		}
		return instance;
	}
}
