/*
 * Converts the game's log records to and from the protobuf wire format, as static Read and Write
 * overloads on a partial TypeModel subclass. Each Write rejects subclasses, then emits fields in
 * ascending number order, leaving out members that are zero or null, and wraps each nested message
 * in StartSubItem/EndSubItem. Each Read loops over field headers, creates its target on the first
 * field it sees, skips unknown numbers, and falls back to an empty instance when there are no
 * fields. Nested messages reach each other through same-named overloads: Event writes Condition
 * and SailSummary, Condition reaches ConditionResult, and SailSummary reaches its hero, ship and
 * key/value pair entries.
 */
using Log_ProtoBuf_Data;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

public sealed partial class Log_ProtoBuf_DataSerializer : TypeModel
{
	/// <summary>
	/// Fills an existing ConditionResult or builds a new one from the current message, using field
	/// numbers 1 to 7, 9 to 11 and 1000.
	/// </summary>
	private static ConditionResult Read(ConditionResult conditionResult, ProtoReader reader)
	{
		int field;
		// ReadFieldHeader returns zero at the end of the current message or sub-item, which ends
		// the loop.
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			// The instance is created only when a field actually arrives. NoteObject registers it
			// with the reader right after construction, before any child is read into it.
			if (conditionResult == null)
			{
				ConditionResult created = new ConditionResult();
				ProtoReader.NoteObject(created, reader);
				conditionResult = created;
			}
			switch (field)
			{
				case 1:
					// Gold is the only 64-bit member here; every other scalar is read as a 32-bit
					// varint.
					conditionResult.gold = reader.ReadInt64();
					break;
				case 2:
					conditionResult.honor = reader.ReadInt32();
					break;
				case 3:
					conditionResult.evil = reader.ReadInt32();
					break;
				case 4:
					conditionResult.title = reader.ReadInt32();
					break;
				case 5:
					conditionResult.exp = reader.ReadInt32();
					break;
				case 6:
					conditionResult.artifact = reader.ReadInt32();
					break;
				case 7:
					conditionResult.artifactGrade = reader.ReadInt32();
					break;
				// Field 8 has no case, so it goes to the default branch and is skipped like any
				// unknown field.
				case 9:
					conditionResult.ad = reader.ReadInt32();
					break;
				case 10:
					conditionResult.ship = reader.ReadInt32();
					break;
				case 11:
				{
					// The current goods object is passed in, so a second occurrence of field 11
					// merges into it instead of replacing it.
					Goods goods = conditionResult.goods;
					SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
					Goods result = Read(goods, reader);
					ProtoReader.EndSubItem(subItemToken, reader);
					// A null result leaves the previous goods reference untouched.
					if (result != null)
					{
						conditionResult.goods = result;
					}
					break;
				}
				case 1000:
				{
					Response response = conditionResult.response;
					SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
					Response result = Read(response, reader);
					ProtoReader.EndSubItem(subItemToken, reader);
					if (result != null)
					{
						conditionResult.response = result;
					}
					break;
				}
				default:
					// Skipping consumes the unknown field's payload. Without it, the next header
					// would be read out of that payload's bytes.
					reader.SkipField();
					break;
			}
		}
		// A message with no fields still yields a non-null instance. For example, a zero-length
		// field 11 inside a Condition produces an empty ConditionResult.
		if (conditionResult == null)
		{
			ConditionResult created = new ConditionResult();
			ProtoReader.NoteObject(created, reader);
			conditionResult = created;
		}
		return conditionResult;
	}

	/// <summary>
	/// Writes a Condition as fields 1 to 6, 8 to 11 and 1000. A member equal to 0 is not written at
	/// all, so a reader leaves it at whatever a fresh Condition holds.
	/// </summary>
	private static void Write(Condition condition, ProtoWriter writer)
	{
		// Only exact Condition instances are accepted; a subclass would otherwise be written with
		// just the base members.
		if (condition.GetType() != typeof(Condition))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Condition), condition.GetType());
		}
		int eventId = condition.eventId;
		if (eventId != 0)
		{
			// Variant is varint encoding, so small positive ids take one or two bytes, while a
			// negative int32 takes ten.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(eventId, writer);
		}
		int team = condition.team;
		if (team != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(team, writer);
		}
		int sender = condition.sender;
		if (sender != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(sender, writer);
		}
		int isVote = condition.isVote;
		if (isVote != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(isVote, writer);
		}
		int voteId = condition.voteId;
		if (voteId != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(voteId, writer);
		}
		int region = condition.region;
		if (region != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(region, writer);
		}
		// Gate goes out as field 8; no field 7 is written for Condition, matching the Read switch.
		int gate = condition.gate;
		if (gate != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteInt32(gate, writer);
		}
		int tier = condition.tier;
		if (tier != 0)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			ProtoWriter.WriteInt32(tier, writer);
		}
		int skillHero = condition.skillHero;
		if (skillHero != 0)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
			ProtoWriter.WriteInt32(skillHero, writer);
		}
		ConditionResult result = condition.result;
		if (result != null)
		{
			// String here means length-delimited. StartSubItem and EndSubItem frame the nested
			// ConditionResult with its length, so the reader can bound it with its own
			// StartSubItem.
			ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
			SubItemToken subItemToken = ProtoWriter.StartSubItem(result, writer);
			Write(result, writer);
			ProtoWriter.EndSubItem(subItemToken, writer);
		}
		Response response = condition.response;
		if (response != null)
		{
			// Field 1000 carries the Response in ConditionResult, Condition and Event alike.
			ProtoWriter.WriteFieldHeader(1000, WireType.String, writer);
			SubItemToken subItemToken = ProtoWriter.StartSubItem(response, writer);
			Write(response, writer);
			ProtoWriter.EndSubItem(subItemToken, writer);
		}
	}

	/// <summary>
	/// Mirrors Write(Condition): same numbers, and the same lazy creation, merging and skipping
	/// rules as the ConditionResult reader.
	/// </summary>
	private static Condition Read(Condition condition, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (condition == null)
			{
				Condition created = new Condition();
				ProtoReader.NoteObject(created, reader);
				condition = created;
			}
			switch (field)
			{
				case 1:
					condition.eventId = reader.ReadInt32();
					break;
				case 2:
					condition.team = reader.ReadInt32();
					break;
				case 3:
					condition.sender = reader.ReadInt32();
					break;
				case 4:
					condition.isVote = reader.ReadInt32();
					break;
				case 5:
					condition.voteId = reader.ReadInt32();
					break;
				case 6:
					condition.region = reader.ReadInt32();
					break;
				case 8:
					condition.gate = reader.ReadInt32();
					break;
				case 9:
					condition.tier = reader.ReadInt32();
					break;
				case 10:
					condition.skillHero = reader.ReadInt32();
					break;
				case 11:
				{
					// The existing result object is handed to the nested Read, so repeated field
					// 11 occurrences accumulate into one object.
					ConditionResult current = condition.result;
					SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
					ConditionResult result = Read(current, reader);
					ProtoReader.EndSubItem(subItemToken, reader);
					if (result != null)
					{
						condition.result = result;
					}
					break;
				}
				case 1000:
				{
					Response response = condition.response;
					SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
					Response result = Read(response, reader);
					ProtoReader.EndSubItem(subItemToken, reader);
					if (result != null)
					{
						condition.response = result;
					}
					break;
				}
				default:
					reader.SkipField();
					break;
			}
		}
		if (condition == null)
		{
			Condition created = new Condition();
			ProtoReader.NoteObject(created, reader);
			condition = created;
		}
		return condition;
	}

	/// <summary>
	/// Writes a hero as three optional varint fields: id (1), dataId (2) and accExp (3).
	/// </summary>
	private static void Write(SailsummaryHero sailsummaryHero, ProtoWriter writer)
	{
		if (sailsummaryHero.GetType() != typeof(SailsummaryHero))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SailsummaryHero), sailsummaryHero.GetType());
		}
		int id = sailsummaryHero.id;
		if (id != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(id, writer);
		}
		int dataId = sailsummaryHero.dataId;
		if (dataId != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(dataId, writer);
		}
		int accExp = sailsummaryHero.accExp;
		if (accExp != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(accExp, writer);
		}
	}

	/// <summary>
	/// Repeated occurrences of fields 1 to 3 simply overwrite the previous value, so the last one
	/// wins.
	/// </summary>
	private static SailsummaryHero Read(SailsummaryHero sailsummaryHero, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (sailsummaryHero == null)
			{
				SailsummaryHero created = new SailsummaryHero();
				ProtoReader.NoteObject(created, reader);
				sailsummaryHero = created;
			}
			switch (field)
			{
				case 1:
					sailsummaryHero.id = reader.ReadInt32();
					break;
				case 2:
					sailsummaryHero.dataId = reader.ReadInt32();
					break;
				case 3:
					sailsummaryHero.accExp = reader.ReadInt32();
					break;
				default:
					reader.SkipField();
					break;
			}
		}
		if (sailsummaryHero == null)
		{
			SailsummaryHero created = new SailsummaryHero();
			ProtoReader.NoteObject(created, reader);
			sailsummaryHero = created;
		}
		return sailsummaryHero;
	}

	/// <summary>
	/// Writes ship limits as fields 1 (maxGold) and 2 (maxObj), omitting zeros.
	/// </summary>
	private static void Write(SailSummaryShip sailSummaryShip, ProtoWriter writer)
	{
		if (sailSummaryShip.GetType() != typeof(SailSummaryShip))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SailSummaryShip), sailSummaryShip.GetType());
		}
		int maxGold = sailSummaryShip.maxGold;
		if (maxGold != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(maxGold, writer);
		}
		int maxObj = sailSummaryShip.maxObj;
		if (maxObj != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(maxObj, writer);
		}
	}

	private static SailSummaryShip Read(SailSummaryShip sailSummaryShip, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (sailSummaryShip == null)
			{
				SailSummaryShip created = new SailSummaryShip();
				ProtoReader.NoteObject(created, reader);
				sailSummaryShip = created;
			}
			switch (field)
			{
				case 1:
					sailSummaryShip.maxGold = reader.ReadInt32();
					break;
				case 2:
					sailSummaryShip.maxObj = reader.ReadInt32();
					break;
				default:
					reader.SkipField();
					break;
			}
		}
		if (sailSummaryShip == null)
		{
			SailSummaryShip created = new SailSummaryShip();
			ProtoReader.NoteObject(created, reader);
			sailSummaryShip = created;
		}
		return sailSummaryShip;
	}

	/// <summary>
	/// Writes a SailSummary: teamId, repeated heroes, ship, two int-to-int maps, then gold.
	/// </summary>
	private static void Write(SailSummary sailSummary, ProtoWriter writer)
	{
		if (sailSummary.GetType() != typeof(SailSummary))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SailSummary), sailSummary.GetType());
		}
		int teamId = sailSummary.teamId;
		if (teamId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(teamId, writer);
		}
		List<SailsummaryHero> heroes = sailSummary.heroes;
		if (heroes != null)
		{
			// Each hero gets its own field-2 header and length prefix, so the list is repeated
			// rather than packed. Both a null list and an empty list write nothing for this field.
			foreach (SailsummaryHero sailsummaryHero in heroes)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken subItemToken = ProtoWriter.StartSubItem(sailsummaryHero, writer);
				Write(sailsummaryHero, writer);
				ProtoWriter.EndSubItem(subItemToken, writer);
			}
		}
		SailSummaryShip ship = sailSummary.ship;
		if (ship != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			SubItemToken subItemToken = ProtoWriter.StartSubItem(ship, writer);
			Write(ship, writer);
			ProtoWriter.EndSubItem(subItemToken, writer);
		}
		Dictionary<int, int> artifacts = sailSummary.artifacts;
		if (artifacts != null)
		{
			foreach (KeyValuePair<int, int> keyValuePair in artifacts)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
				// Null is passed as the sub-item instance because the map entry is a KeyValuePair
				// value type, not a reference-tracked object. The pair itself is written as a
				// nested message by the KeyValuePair overload.
				SubItemToken subItemToken = ProtoWriter.StartSubItem(null, writer);
				Write(keyValuePair, writer);
				ProtoWriter.EndSubItem(subItemToken, writer);
			}
		}
		Dictionary<int, int> items = sailSummary.items;
		if (items != null)
		{
			foreach (KeyValuePair<int, int> keyValuePair in items)
			{
				// Items use the same per-entry framing as artifacts, under field 5.
				ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
				SubItemToken subItemToken = ProtoWriter.StartSubItem(null, writer);
				Write(keyValuePair, writer);
				ProtoWriter.EndSubItem(subItemToken, writer);
			}
		}
		// Gold here is a 32-bit varint, unlike the 64-bit gold in ConditionResult.
		int gold = sailSummary.gold;
		if (gold != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(gold, writer);
		}
	}

	private static SailSummary Read(SailSummary sailSummary, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (sailSummary == null)
			{
				SailSummary created = new SailSummary();
				ProtoReader.NoteObject(created, reader);
				sailSummary = created;
			}
			switch (field)
			{
				case 1:
					sailSummary.teamId = reader.ReadInt32();
					break;
				case 2:
				{
					// Decoded heroes are appended to the list already on the object, if there is
					// one, rather than to a fresh list.
					List<SailsummaryHero> original = sailSummary.heroes;
					List<SailsummaryHero> heroes = original ?? new List<SailsummaryHero>();
					// The current field number is captured so TryReadFieldHeader can keep
					// consuming consecutive field-2 headers inside this loop. A later,
					// non-adjacent field 2 re-enters this case and appends to the same list.
					int fieldNumber = reader.FieldNumber;
					do
					{
						SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
						// Each element is read with a null target, so every occurrence becomes a
						// separate hero object instead of merging into the previous one.
						SailsummaryHero sailsummaryHero = Read((SailsummaryHero)null, reader);
						ProtoReader.EndSubItem(subItemToken, reader);
						heroes.Add(sailsummaryHero);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					// The property is assigned only when a new list was created; an existing list
					// was already filled in place.
					if (original != heroes)
					{
						sailSummary.heroes = heroes;
					}
					break;
				}
				case 3:
				{
					SailSummaryShip ship = sailSummary.ship;
					SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
					SailSummaryShip result = Read(ship, reader);
					ProtoReader.EndSubItem(subItemToken, reader);
					if (result != null)
					{
						sailSummary.ship = result;
					}
					break;
				}
				case 4:
				{
					Dictionary<int, int> original = sailSummary.artifacts;
					Dictionary<int, int> artifacts = original ?? new Dictionary<int, int>();
					int fieldNumber = reader.FieldNumber;
					do
					{
						SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
						// Each entry is decoded into a pair and added through the dictionary's
						// ICollection interface, which fails on a key that is already present. For
						// example, entries (5, 1) then (5, 2) in one message throw on the second
						// Add, as does a key left over from earlier content.
						KeyValuePair<int, int> keyValuePair = Read(default(KeyValuePair<int, int>), reader);
						ProtoReader.EndSubItem(subItemToken, reader);
						((ICollection<KeyValuePair<int, int>>)artifacts).Add(keyValuePair);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					if (original != artifacts)
					{
						sailSummary.artifacts = artifacts;
					}
					break;
				}
				case 5:
				{
					Dictionary<int, int> original = sailSummary.items;
					Dictionary<int, int> items = original ?? new Dictionary<int, int>();
					int fieldNumber = reader.FieldNumber;
					do
					{
						SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
						KeyValuePair<int, int> keyValuePair = Read(default(KeyValuePair<int, int>), reader);
						ProtoReader.EndSubItem(subItemToken, reader);
						((ICollection<KeyValuePair<int, int>>)items).Add(keyValuePair);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					// As with heroes, the map is stored back only when it was newly created.
					if (original != items)
					{
						sailSummary.items = items;
					}
					break;
				}
				case 6:
					// Field 6 is read last in the switch but can arrive in any position; each
					// header is dispatched by number.
					sailSummary.gold = reader.ReadInt32();
					break;
				default:
					reader.SkipField();
					break;
			}
		}
		if (sailSummary == null)
		{
			SailSummary created = new SailSummary();
			ProtoReader.NoteObject(created, reader);
			sailSummary = created;
		}
		return sailSummary;
	}

	/// <summary>
	/// Writes an Event as issuedAt (64-bit, field 1), type (2), four nested messages in fields 3 to
	/// 6, and the response in field 1000.
	/// </summary>
	private static void Write(Event logEvent, ProtoWriter writer)
	{
		if (logEvent.GetType() != typeof(Event))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Event), logEvent.GetType());
		}
		long issuedAt = logEvent.issuedAt;
		// Zero is compared as a long, so an issuedAt of 0 is omitted just like the int fields.
		if (issuedAt != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(issuedAt, writer);
		}
		int type = logEvent.type;
		if (type != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(type, writer);
		}
		Condition condition = logEvent.condition;
		if (condition != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			SubItemToken subItemToken = ProtoWriter.StartSubItem(condition, writer);
			Write(condition, writer);
			ProtoWriter.EndSubItem(subItemToken, writer);
		}
		Delivery delivery = logEvent.delivery;
		if (delivery != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			SubItemToken subItemToken = ProtoWriter.StartSubItem(delivery, writer);
			// Delivery and SailBack go through their own Write overloads, framed the same way as
			// the other nested messages.
			Write(delivery, writer);
			ProtoWriter.EndSubItem(subItemToken, writer);
		}
		SailBack sailBack = logEvent.sailBack;
		if (sailBack != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			SubItemToken subItemToken = ProtoWriter.StartSubItem(sailBack, writer);
			Write(sailBack, writer);
			ProtoWriter.EndSubItem(subItemToken, writer);
		}
		SailSummary summary = logEvent.summary;
		if (summary != null)
		{
			// The summary is written via Write(SailSummary) above, which writes its heroes, ship
			// and map entries as nested sub-items inside this field.
			ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
			SubItemToken subItemToken = ProtoWriter.StartSubItem(summary, writer);
			Write(summary, writer);
			ProtoWriter.EndSubItem(subItemToken, writer);
		}
		Response response = logEvent.response;
		if (response != null)
		{
			ProtoWriter.WriteFieldHeader(1000, WireType.String, writer);
			SubItemToken subItemToken = ProtoWriter.StartSubItem(response, writer);
			Write(response, writer);
			ProtoWriter.EndSubItem(subItemToken, writer);
		}
	}
}
