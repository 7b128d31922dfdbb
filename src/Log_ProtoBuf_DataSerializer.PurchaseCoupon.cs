/*
 * Reads and writes protobuf messages for purchase items, purchase item lists, coupon info, coupon
 * info lists, refreshed rp values and symbol data, and writes team hero changes, by dispatching on
 * field numbers with protobuf-net's ProtoReader and ProtoWriter. Each Write emits only fields that
 * differ from their default, in ascending field number, and frames every nested message between
 * StartSubItem and EndSubItem. Each Read loops over field headers until the reader reports the end
 * of the current message, fills a lazily created instance and skips numbers it does not know.
 * Nested types go through other Read and Write overloads of this class, picked by static type: the
 * list readers call the PurchaseItem and CouponInfo readers, and most messages here carry a
 * Response at field 1000.
 */
using System.Collections.Generic;
using ProtoBuf.Meta;

public sealed partial class Log_ProtoBuf_DataSerializer : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Merges the fields of one PurchaseItem message into a, or into a new instance when a is null.
	/// A field that appears twice is handled twice, so for scalars the last value wins and repeated
	/// entries are appended.
	/// </summary>
	private static Log_ProtoBuf_Data.PurchaseItem Read(Log_ProtoBuf_Data.PurchaseItem a, global::ProtoBuf.ProtoReader b)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the stream or at the limit of the current
		// sub-item, so this loop stops exactly at the end of this message and never reads into its
		// parent's fields.
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (a == null)
				{
					// Every branch repeats this lazy creation, so whichever field arrives first
					// creates the object, and NoteObject registers it with the reader before any
					// field is assigned.
					global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.PurchaseItem()), b);
				}
				string text = b.ReadString();
				// A null string leaves any id already on a unchanged instead of overwriting it.
				if (text != null)
				{
					a.id = text;
				}
				continue;
			}
			if (num == 2)
			{
				if (a == null)
				{
					global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.PurchaseItem()), b);
				}
				// The existing goods is passed in, so a second field 2, or a caller's pre-filled
				// object, is merged into rather than replaced.
				Log_ProtoBuf_Data.Goods goods = a.goods;
				// StartSubItem reads the length prefix and limits the reader to the nested
				// message; EndSubItem must get the same token to restore the outer limit, or the
				// remaining fields of this item would be misread.
				global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(b);
				Log_ProtoBuf_Data.Goods goods2 = Log_ProtoBuf_DataSerializer.Read(goods, b);
				global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, b);
				Log_ProtoBuf_Data.Goods goods3 = goods2;
				// The goods is stored only when the nested read returns an object, so a null
				// result keeps the previous value.
				if (goods3 != null)
				{
					a.goods = goods3;
				}
				continue;
			}
			if (num == 3)
			{
				if (a == null)
				{
					global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.PurchaseItem()), b);
				}
				// Booleans arrive as varints and overwrite unconditionally; a false on the wire
				// resets a true already held by a.
				a.activate = b.ReadBoolean();
				continue;
			}
			if (num == 4)
			{
				if (a == null)
				{
					global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.PurchaseItem()), b);
				}
				a.oneStoreId = b.ReadInt32();
				continue;
			}
			if (num == 5)
			{
				if (a == null)
				{
					global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.PurchaseItem()), b);
				}
				a.isOnetime = b.ReadBoolean();
				continue;
			}
			if (num == 6)
			{
				if (a == null)
				{
					global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.PurchaseItem()), b);
				}
				// list keeps the working list and list2 keeps the original reference, so the code
				// can later tell whether a new list was created.
				List<Log_ProtoBuf_Data.PurchaseConditionBonus> list = a.conditionBonuses;
				List<Log_ProtoBuf_Data.PurchaseConditionBonus> list2 = list;
				if (list == null)
				{
					list = new List<Log_ProtoBuf_Data.PurchaseConditionBonus>();
				}
				// The current field number (6) is saved so TryReadFieldHeader consumes the next
				// header only when it is another 6; a run of consecutive entries is read in one
				// pass, and a later, separated field 6 re-enters this branch and appends to the
				// same list.
				int fieldNumber = b.FieldNumber;
				do
				{
					List<Log_ProtoBuf_Data.PurchaseConditionBonus> list5 = list;
					global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(b);
					// Each bonus is read into a fresh object (null is passed), unlike goods and
					// response which merge into the existing value.
					Log_ProtoBuf_Data.PurchaseConditionBonus purchaseConditionBonus = Log_ProtoBuf_DataSerializer.Read((Log_ProtoBuf_Data.PurchaseConditionBonus)null, b);
					global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, b);
					list5.Add(purchaseConditionBonus);
				}
				while (b.TryReadFieldHeader(fieldNumber));
				// Example: if a.conditionBonuses was null, list is a new list and list2 is null,
				// they differ, and the new list is assigned; if it already existed, entries were
				// appended in place, list2 equals list, becomes null, and no assignment happens.
				list2 = ((list2 == list) ? null : list);
				if (list2 != null)
				{
					a.conditionBonuses = list2;
				}
				continue;
			}
			if (num == 7)
			{
				if (a == null)
				{
					global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.PurchaseItem()), b);
				}
				a.vipDuration = b.ReadInt32();
				continue;
			}
			// Field numbers jump from 7 to 11, 14 to 21 and 21 to 1000; any other number, such as
			// 8, falls through to SkipField below.
			if (num == 11)
			{
				if (a == null)
				{
					global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.PurchaseItem()), b);
				}
				string text2 = b.ReadString();
				if (text2 != null)
				{
					a.description = text2;
				}
				continue;
			}
			if (num == 12)
			{
				if (a == null)
				{
					global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.PurchaseItem()), b);
				}
				string text3 = b.ReadString();
				if (text3 != null)
				{
					a.icon = text3;
				}
				continue;
			}
			if (num == 13)
			{
				if (a == null)
				{
					global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.PurchaseItem()), b);
				}
				string text4 = b.ReadString();
				if (text4 != null)
				{
					a.link = text4;
				}
				continue;
			}
			if (num == 14)
			{
				if (a == null)
				{
					global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.PurchaseItem()), b);
				}
				a.location = b.ReadInt32();
				continue;
			}
			if (num == 21)
			{
				if (a == null)
				{
					global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.PurchaseItem()), b);
				}
				a.buyCount = b.ReadInt32();
				continue;
			}
			// Field 1000 carries the Response for this message and is merged into the existing
			// a.response like goods.
			if (num == 1000)
			{
				if (a == null)
				{
					global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.PurchaseItem()), b);
				}
				Log_ProtoBuf_Data.Response response = a.response;
				global::ProtoBuf.SubItemToken subItemToken2 = global::ProtoBuf.ProtoReader.StartSubItem(b);
				Log_ProtoBuf_Data.Response response2 = Log_ProtoBuf_DataSerializer.Read(response, b);
				global::ProtoBuf.ProtoReader.EndSubItem(subItemToken2, b);
				Log_ProtoBuf_Data.Response response3 = response2;
				if (response3 != null)
				{
					a.response = response3;
				}
				continue;
			}
			// An unknown field still creates the object, so a message made only of unknown fields
			// yields an empty instance rather than null.
			if (a == null)
			{
				global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.PurchaseItem()), b);
			}
			// SkipField advances past the value using its wire type, keeping the reader aligned
			// for the next header.
			b.SkipField();
		}
		// An empty message never enters the loop; this creates the instance so the method never
		// returns null.
		if (a == null)
		{
			global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.PurchaseItem()), b);
		}
		return a;
	}

	/// <summary>
	/// Writes a PurchaseItemList as one length-delimited field 1 entry per item, followed by the
	/// response at field 1000.
	/// </summary>
	private static void Write(Log_ProtoBuf_Data.PurchaseItemList a, ProtoBuf.ProtoWriter b)
	{
		// Compares the exact runtime type handle, so an instance of a subclass is rejected through
		// ThrowUnexpectedSubtype instead of being written as the base type.
		if (a.GetType().TypeHandle.Value != typeof(Log_ProtoBuf_Data.PurchaseItemList).TypeHandle.Value)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Log_ProtoBuf_Data.PurchaseItemList), a.GetType());
		}
		List<Log_ProtoBuf_Data.PurchaseItem> items = a.items;
		// A null list and an empty list both write nothing for field 1, so both read back the same
		// way.
		if (items != null)
		{
			List<Log_ProtoBuf_Data.PurchaseItem> list = items;
			using (List<Log_ProtoBuf_Data.PurchaseItem>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Log_ProtoBuf_Data.PurchaseItem purchaseItem = enumerator.Current;
					// Items are written unpacked, each with its own header, which is what the
					// TryReadFieldHeader loop in the list reader expects.
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
					global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(purchaseItem, b);
					// Calls the PurchaseItem Write overload; the item must be finished before
					// EndSubItem fixes up the length prefix for this token.
					Log_ProtoBuf_DataSerializer.Write(purchaseItem, b);
					global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, b);
				}
			}
		}
		Log_ProtoBuf_Data.Response response = a.response;
		if (response != null)
		{
			// The response is written last, at field 1000, only when it is present.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1000, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.SubItemToken subItemToken2 = global::ProtoBuf.ProtoWriter.StartSubItem(response, b);
			Log_ProtoBuf_DataSerializer.Write(response, b);
			global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken2, b);
		}
	}

	/// <summary>
	/// Merges a PurchaseItemList message into a or a new instance; branches test field 1 (items),
	/// then 1000 (response), and skip everything else.
	/// </summary>
	private static Log_ProtoBuf_Data.PurchaseItemList Read(Log_ProtoBuf_Data.PurchaseItemList a, global::ProtoBuf.ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			// Field numbers other than 1 and 1000 are skipped after the instance is ensured to
			// exist.
			if (num != 1)
			{
				if (num != 1000)
				{
					if (a == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.PurchaseItemList()), b);
					}
					b.SkipField();
				}
				else
				{
					if (a == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.PurchaseItemList()), b);
					}
					// Existing response is passed in so repeated field 1000 entries merge into one
					// object.
					Log_ProtoBuf_Data.Response response = a.response;
					global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(b);
					Log_ProtoBuf_Data.Response response2 = Log_ProtoBuf_DataSerializer.Read(response, b);
					global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, b);
					Log_ProtoBuf_Data.Response response3 = response2;
					if (response3 != null)
					{
						a.response = response3;
					}
				}
			}
			else
			{
				if (a == null)
				{
					global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.PurchaseItemList()), b);
				}
				List<Log_ProtoBuf_Data.PurchaseItem> list = a.items;
				List<Log_ProtoBuf_Data.PurchaseItem> list2 = list;
				if (list == null)
				{
					list = new List<Log_ProtoBuf_Data.PurchaseItem>();
				}
				// Consecutive field 1 headers are consumed in the loop below, each entry becoming
				// a separately read PurchaseItem appended to the list.
				int fieldNumber = b.FieldNumber;
				do
				{
					List<Log_ProtoBuf_Data.PurchaseItem> list5 = list;
					global::ProtoBuf.SubItemToken subItemToken2 = global::ProtoBuf.ProtoReader.StartSubItem(b);
					Log_ProtoBuf_Data.PurchaseItem purchaseItem = Log_ProtoBuf_DataSerializer.Read((Log_ProtoBuf_Data.PurchaseItem)null, b);
					global::ProtoBuf.ProtoReader.EndSubItem(subItemToken2, b);
					list5.Add(purchaseItem);
				}
				while (b.TryReadFieldHeader(fieldNumber));
				// Same test as for conditionBonuses: only a newly created list is assigned back;
				// an existing list was already extended in place.
				list2 = ((list2 == list) ? null : list);
				if (list2 != null)
				{
					a.items = list2;
				}
			}
		}
		// Guarantees a non-null result when the message had no fields.
		if (a == null)
		{
			global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.PurchaseItemList()), b);
		}
		return a;
	}

	/// <summary>
	/// Writes CouponInfo fields 1 to 4 and 1000, leaving out a zero type, null typeString, null
	/// goods, false typeReusable and null response.
	/// </summary>
	private static void Write(Log_ProtoBuf_Data.CouponInfo a, ProtoBuf.ProtoWriter b)
	{
		if (a.GetType().TypeHandle.Value != typeof(Log_ProtoBuf_Data.CouponInfo).TypeHandle.Value)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Log_ProtoBuf_Data.CouponInfo), a.GetType());
		}
		int type = a.type;
		// Only 0 is skipped; a negative type such as -1 is still written as a varint.
		if (type != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32(type, b);
		}
		string typeString = a.typeString;
		// An empty typeString is not null, so it is still written as a zero-length field 2.
		if (typeString != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.ProtoWriter.WriteString(typeString, b);
		}
		Log_ProtoBuf_Data.Goods goods = a.goods;
		if (goods != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(goods, b);
			Log_ProtoBuf_DataSerializer.Write(goods, b);
			global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, b);
		}
		bool typeReusable = a.typeReusable;
		// Only true is written; false is the default and is recovered by leaving the field absent.
		if (typeReusable)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteBoolean(typeReusable, b);
		}
		Log_ProtoBuf_Data.Response response = a.response;
		if (response != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1000, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.SubItemToken subItemToken2 = global::ProtoBuf.ProtoWriter.StartSubItem(response, b);
			Log_ProtoBuf_DataSerializer.Write(response, b);
			global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken2, b);
		}
	}

	/// <summary>
	/// Merges a CouponInfo message into a or a new instance, dispatching on fields 1 to 4 and 1000
	/// through nested checks that land each number in its own branch.
	/// </summary>
	private static Log_ProtoBuf_Data.CouponInfo Read(Log_ProtoBuf_Data.CouponInfo a, global::ProtoBuf.ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num == 3)
					{
						if (a == null)
						{
							global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.CouponInfo()), b);
						}
						// Goods at field 3 is merged into the existing a.goods, framed by the
						// sub-item token.
						Log_ProtoBuf_Data.Goods goods = a.goods;
						global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(b);
						Log_ProtoBuf_Data.Goods goods2 = Log_ProtoBuf_DataSerializer.Read(goods, b);
						global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, b);
						Log_ProtoBuf_Data.Goods goods3 = goods2;
						if (goods3 != null)
						{
							a.goods = goods3;
						}
					}
					else if (num != 4)
					{
						if (num != 1000)
						{
							if (a == null)
							{
								global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.CouponInfo()), b);
							}
							// Any number outside 1, 2, 3, 4 and 1000 is skipped.
							b.SkipField();
						}
						else
						{
							if (a == null)
							{
								global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.CouponInfo()), b);
							}
							Log_ProtoBuf_Data.Response response = a.response;
							global::ProtoBuf.SubItemToken subItemToken2 = global::ProtoBuf.ProtoReader.StartSubItem(b);
							Log_ProtoBuf_Data.Response response2 = Log_ProtoBuf_DataSerializer.Read(response, b);
							global::ProtoBuf.ProtoReader.EndSubItem(subItemToken2, b);
							Log_ProtoBuf_Data.Response response3 = response2;
							if (response3 != null)
							{
								a.response = response3;
							}
						}
					}
					else
					{
						if (a == null)
						{
							global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.CouponInfo()), b);
						}
						// Field 4 overwrites typeReusable with whatever boolean is on the wire.
						a.typeReusable = b.ReadBoolean();
					}
				}
				else
				{
					if (a == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.CouponInfo()), b);
					}
					// A null string leaves the existing typeString untouched.
					string text = b.ReadString();
					if (text != null)
					{
						a.typeString = text;
					}
				}
			}
			else
			{
				if (a == null)
				{
					global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.CouponInfo()), b);
				}
				// Field 1 overwrites type with the varint value read.
				a.type = b.ReadInt32();
			}
		}
		// Ensures a non-null result for an empty message.
		if (a == null)
		{
			global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.CouponInfo()), b);
		}
		return a;
	}

	/// <summary>
	/// Writes each CouponInfo as its own length-delimited field 1 entry, then the response at field
	/// 1000; a null or empty list writes no field 1.
	/// </summary>
	private static void Write(Log_ProtoBuf_Data.CouponInfoList a, ProtoBuf.ProtoWriter b)
	{
		if (a.GetType().TypeHandle.Value != typeof(Log_ProtoBuf_Data.CouponInfoList).TypeHandle.Value)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Log_ProtoBuf_Data.CouponInfoList), a.GetType());
		}
		List<Log_ProtoBuf_Data.CouponInfo> couponInfos = a.couponInfos;
		if (couponInfos != null)
		{
			List<Log_ProtoBuf_Data.CouponInfo> list = couponInfos;
			using (List<Log_ProtoBuf_Data.CouponInfo>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Log_ProtoBuf_Data.CouponInfo couponInfo = enumerator.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
					global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(couponInfo, b);
					// Delegates to the CouponInfo Write above, which also checks the exact type of
					// each element.
					Log_ProtoBuf_DataSerializer.Write(couponInfo, b);
					global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, b);
				}
			}
		}
		Log_ProtoBuf_Data.Response response = a.response;
		if (response != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1000, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.SubItemToken subItemToken2 = global::ProtoBuf.ProtoWriter.StartSubItem(response, b);
			Log_ProtoBuf_DataSerializer.Write(response, b);
			global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken2, b);
		}
	}

	/// <summary>
	/// Merges a CouponInfoList message into a or a new instance, reading field 1 entries into the
	/// couponInfos list and field 1000 into response.
	/// </summary>
	private static Log_ProtoBuf_Data.CouponInfoList Read(Log_ProtoBuf_Data.CouponInfoList a, global::ProtoBuf.ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 1000)
				{
					if (a == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.CouponInfoList()), b);
					}
					b.SkipField();
				}
				else
				{
					if (a == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.CouponInfoList()), b);
					}
					Log_ProtoBuf_Data.Response response = a.response;
					global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(b);
					Log_ProtoBuf_Data.Response response2 = Log_ProtoBuf_DataSerializer.Read(response, b);
					global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, b);
					Log_ProtoBuf_Data.Response response3 = response2;
					if (response3 != null)
					{
						a.response = response3;
					}
				}
			}
			else
			{
				if (a == null)
				{
					global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.CouponInfoList()), b);
				}
				List<Log_ProtoBuf_Data.CouponInfo> list = a.couponInfos;
				List<Log_ProtoBuf_Data.CouponInfo> list2 = list;
				if (list == null)
				{
					list = new List<Log_ProtoBuf_Data.CouponInfo>();
				}
				// Saves field 1 so the loop keeps consuming consecutive CouponInfo entries until a
				// different header appears.
				int fieldNumber = b.FieldNumber;
				do
				{
					List<Log_ProtoBuf_Data.CouponInfo> list5 = list;
					global::ProtoBuf.SubItemToken subItemToken2 = global::ProtoBuf.ProtoReader.StartSubItem(b);
					Log_ProtoBuf_Data.CouponInfo couponInfo = Log_ProtoBuf_DataSerializer.Read((Log_ProtoBuf_Data.CouponInfo)null, b);
					global::ProtoBuf.ProtoReader.EndSubItem(subItemToken2, b);
					list5.Add(couponInfo);
				}
				while (b.TryReadFieldHeader(fieldNumber));
				// A pre-existing couponInfos list is extended in place; only a newly created one
				// is stored on a.
				list2 = ((list2 == list) ? null : list);
				if (list2 != null)
				{
					a.couponInfos = list2;
				}
			}
		}
		if (a == null)
		{
			global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.CouponInfoList()), b);
		}
		return a;
	}

	/// <summary>
	/// Writes a RefreshedRp with rp at field 1 and rechargeAt at field 2, both skipped when zero,
	/// then the response at field 1000.
	/// </summary>
	private static void Write(Log_ProtoBuf_Data.RefreshedRp a, ProtoBuf.ProtoWriter b)
	{
		if (a.GetType().TypeHandle.Value != typeof(Log_ProtoBuf_Data.RefreshedRp).TypeHandle.Value)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Log_ProtoBuf_Data.RefreshedRp), a.GetType());
		}
		int rp = a.rp;
		if (rp != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32(rp, b);
		}
		long rechargeAt = a.rechargeAt;
		// rechargeAt is a 64-bit value written as a varint through WriteInt64, so values above the
		// int range keep their full width.
		if (rechargeAt != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt64(rechargeAt, b);
		}
		Log_ProtoBuf_Data.Response response = a.response;
		if (response != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1000, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(response, b);
			Log_ProtoBuf_DataSerializer.Write(response, b);
			global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, b);
		}
	}

	/// <summary>
	/// Merges a RefreshedRp message into a or a new instance; fields 1 and 2 overwrite rp and
	/// rechargeAt, 1000 merges the response, others are skipped.
	/// </summary>
	private static Log_ProtoBuf_Data.RefreshedRp Read(Log_ProtoBuf_Data.RefreshedRp a, global::ProtoBuf.ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 1000)
					{
						if (a == null)
						{
							global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.RefreshedRp()), b);
						}
						b.SkipField();
					}
					else
					{
						if (a == null)
						{
							global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.RefreshedRp()), b);
						}
						Log_ProtoBuf_Data.Response response = a.response;
						global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(b);
						Log_ProtoBuf_Data.Response response2 = Log_ProtoBuf_DataSerializer.Read(response, b);
						global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, b);
						Log_ProtoBuf_Data.Response response3 = response2;
						if (response3 != null)
						{
							a.response = response3;
						}
					}
				}
				else
				{
					if (a == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.RefreshedRp()), b);
					}
					// Reads field 2 as 64-bit to match the WriteInt64 used when writing.
					a.rechargeAt = b.ReadInt64();
				}
			}
			else
			{
				if (a == null)
				{
					global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.RefreshedRp()), b);
				}
				a.rp = b.ReadInt32();
			}
		}
		if (a == null)
		{
			global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.RefreshedRp()), b);
		}
		return a;
	}

	/// <summary>
	/// Writes SymbolData with fg at field 1 and bg at field 2, each omitted when zero, then the
	/// response at field 1000.
	/// </summary>
	private static void Write(Log_ProtoBuf_Data.SymbolData a, ProtoBuf.ProtoWriter b)
	{
		if (a.GetType().TypeHandle.Value != typeof(Log_ProtoBuf_Data.SymbolData).TypeHandle.Value)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Log_ProtoBuf_Data.SymbolData), a.GetType());
		}
		int fg = a.fg;
		if (fg != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32(fg, b);
		}
		int bg = a.bg;
		if (bg != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32(bg, b);
		}
		Log_ProtoBuf_Data.Response response = a.response;
		if (response != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1000, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(response, b);
			Log_ProtoBuf_DataSerializer.Write(response, b);
			global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, b);
		}
	}

	/// <summary>
	/// Merges a SymbolData message into a or a new instance; fields 1 and 2 set fg and bg, 1000
	/// merges the response, anything else is skipped.
	/// </summary>
	private static Log_ProtoBuf_Data.SymbolData Read(Log_ProtoBuf_Data.SymbolData a, global::ProtoBuf.ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 1000)
					{
						if (a == null)
						{
							global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.SymbolData()), b);
						}
						b.SkipField();
					}
					else
					{
						if (a == null)
						{
							global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.SymbolData()), b);
						}
						Log_ProtoBuf_Data.Response response = a.response;
						global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(b);
						Log_ProtoBuf_Data.Response response2 = Log_ProtoBuf_DataSerializer.Read(response, b);
						global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, b);
						Log_ProtoBuf_Data.Response response3 = response2;
						if (response3 != null)
						{
							a.response = response3;
						}
					}
				}
				else
				{
					if (a == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.SymbolData()), b);
					}
					// Field 2 maps to bg and field 1 below maps to fg, matching the order used in
					// Write.
					a.bg = b.ReadInt32();
				}
			}
			else
			{
				if (a == null)
				{
					global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.SymbolData()), b);
				}
				a.fg = b.ReadInt32();
			}
		}
		if (a == null)
		{
			global::ProtoBuf.ProtoReader.NoteObject((object)(a = new global::Log_ProtoBuf_Data.SymbolData()), b);
		}
		return a;
	}

	/// <summary>
	/// Writes ModifyTeamHeroes with teamId at field 1 when nonzero and heroIds as one packed field
	/// 2.
	/// </summary>
	private static void Write(Log_ProtoBuf_Data.ModifyTeamHeroes a, ProtoBuf.ProtoWriter b)
	{
		if (a.GetType().TypeHandle.Value != typeof(Log_ProtoBuf_Data.ModifyTeamHeroes).TypeHandle.Value)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Log_ProtoBuf_Data.ModifyTeamHeroes), a.GetType());
		}
		int teamId = a.teamId;
		if (teamId != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32(teamId, b);
		}
		List<int> heroIds = a.heroIds;
		// A null list writes nothing; an empty, non-null list still writes field 2 with a
		// zero-length packed block.
		if (heroIds != null)
		{
			List<int> list = heroIds;
			// The packed block is a single length-delimited field 2; StartSubItem reserves its
			// length prefix until EndSubItem.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(list, b);
			// SetPackedField(2) makes the field 2 headers inside the loop emit no header bytes, so
			// the ids are written back to back as bare varints.
			global::ProtoBuf.ProtoWriter.SetPackedField(2, b);
			foreach (int num in list)
			{
				// With packing active this call only sets the wire type for the following
				// WriteInt32; for ids 3 and 7 the block holds just the two varints.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
				global::ProtoBuf.ProtoWriter.WriteInt32(num, b);
			}
			// Closing the token writes the final byte length of the packed ids into the reserved
			// prefix.
			global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, b);
		}
	}
}
