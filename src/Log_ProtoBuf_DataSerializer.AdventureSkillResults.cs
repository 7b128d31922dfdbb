public sealed partial class Log_ProtoBuf_DataSerializer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Fills a SkillStatus from the reader's current message, reusing obj when the caller passes
	/// one and creating an instance only if obj is null. Values from fields 1 to 5 overwrite the
	/// matching members, and members whose field is absent keep their earlier values, so reading
	/// into an existing instance merges rather than replaces.
	/// </summary>
	private static Log_ProtoBuf_Data.SkillStatus Read(Log_ProtoBuf_Data.SkillStatus obj, ProtoBuf.ProtoReader reader) {
		int argNum = 0;
		// ReadFieldHeader returns the next field number, or 0 once the message or enclosing
		// sub-item is used up, which ends the loop. The reader's wire type for that field is kept
		// for the ReadInt32, ReadBoolean or SkipField call that follows.
		while ((argNum = reader.ReadFieldHeader()) > 0) {
			if (argNum == 1) {
				// The instance is created lazily, on the first field, and NoteObject registers it
				// with the reader before any member is set. The same guard is repeated in every
				// branch because any field may be the first one seen.
				if (obj == default(Log_ProtoBuf_Data.SkillStatus)) {
					Log_ProtoBuf_Data.SkillStatus created = new Log_ProtoBuf_Data.SkillStatus();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                // If field 1 appears more than once in the stream, each occurrence runs this
                // branch again, so the last value wins.
                int value = reader.ReadInt32();
				obj.id = value;
				continue;
			}
			if (argNum == 2) {
				if (obj == default(Log_ProtoBuf_Data.SkillStatus)) {
					Log_ProtoBuf_Data.SkillStatus created = new Log_ProtoBuf_Data.SkillStatus();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                int value = reader.ReadInt32();
				obj.type = value;
				continue;
			}
			if (argNum == 3) {
				if (obj == default(Log_ProtoBuf_Data.SkillStatus)) {
					Log_ProtoBuf_Data.SkillStatus created = new Log_ProtoBuf_Data.SkillStatus();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                int value = reader.ReadInt32();
				obj.remain = value;
				continue;
			}
			if (argNum == 4) {
				if (obj == default(Log_ProtoBuf_Data.SkillStatus)) {
					Log_ProtoBuf_Data.SkillStatus created = new Log_ProtoBuf_Data.SkillStatus();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                // Booleans are read as varints. A field that is absent leaves the member at its
                // earlier value, which is false on a fresh instance.
                bool flag = reader.ReadBoolean();
				obj.isActive = flag;
				continue;
			}
			if (argNum == 5) {
				if (obj == default(Log_ProtoBuf_Data.SkillStatus)) {
					Log_ProtoBuf_Data.SkillStatus created = new Log_ProtoBuf_Data.SkillStatus();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                bool flag = reader.ReadBoolean();
				obj.used = flag;
				continue;
			}
			// Field numbers this method does not know still cause the instance to be created, so a
			// message with only unknown fields yields a non-null object.
			if (obj == default(Log_ProtoBuf_Data.SkillStatus)) {
				Log_ProtoBuf_Data.SkillStatus created = new Log_ProtoBuf_Data.SkillStatus();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			// SkipField consumes the unknown field's payload according to its wire type, so the
			// next ReadFieldHeader starts on a field boundary.
			reader.SkipField();
		}
		// An empty message runs the loop zero times and reaches this point with obj still null
		// when the caller passed none. Creating an instance here means the method never returns
		// null.
		if (obj == default(Log_ProtoBuf_Data.SkillStatus)) {
			Log_ProtoBuf_Data.SkillStatus created = new Log_ProtoBuf_Data.SkillStatus();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		// The result is either the caller's own instance, updated in place, or the new one.
		// Callers must use this return value.
		return obj;
	}

	/// <summary>
	/// Writes a GeneralSkillResult as fields 1 to 4, all varint-encoded int32 values, in
	/// field-number order. obj must not be null, because GetType is called on it first.
	/// </summary>
	private static void Write(Log_ProtoBuf_Data.GeneralSkillResult obj, ProtoBuf.ProtoWriter writer) {
		// Only the exact type is accepted. A subclass instance is rejected by
		// ThrowUnexpectedSubtype, because only the base members would be written and the subclass
		// would be lost on reading.
		if (obj.GetType() != typeof(Log_ProtoBuf_Data.GeneralSkillResult)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Log_ProtoBuf_Data.GeneralSkillResult), obj.GetType());
		}
        int skill = obj.skill;
		// A value of zero is not written at all. A fresh reader leaves the member at zero anyway,
		// but reading into an existing instance keeps whatever value it already held.
		if (skill != default(int)) {
			// The header packs the field number and wire type into one varint: (1 << 3) | 0 = 8,
			// one byte. A negative int32 such as -1 is written as a ten-byte varint, as the
			// protobuf int32 encoding requires.
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(skill, writer);
		}
        int index = obj.index;
		if (index != default(int)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(index, writer);
		}
        int remain = obj.remain;
		if (remain != default(int)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(remain, writer);
		}
        int value = obj.value;
		if (value != default(int)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(value, writer);
		}
	}

	/// <summary>
	/// Mirrors the Write above: fields 1 to 4 map to skill, index, remain and value. Field numbers
	/// here must stay the same as in Write, or values land in the wrong member.
	/// </summary>
	private static Log_ProtoBuf_Data.GeneralSkillResult Read(Log_ProtoBuf_Data.GeneralSkillResult obj, ProtoBuf.ProtoReader reader) {
		int argNum = 0;
		while ((argNum = reader.ReadFieldHeader()) > 0) {
			if (argNum == 1) {
				if (obj == default(Log_ProtoBuf_Data.GeneralSkillResult)) {
					Log_ProtoBuf_Data.GeneralSkillResult created = new Log_ProtoBuf_Data.GeneralSkillResult();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                int value = reader.ReadInt32();
				obj.skill = value;
				continue;
			}
			if (argNum == 2) {
				if (obj == default(Log_ProtoBuf_Data.GeneralSkillResult)) {
					Log_ProtoBuf_Data.GeneralSkillResult created = new Log_ProtoBuf_Data.GeneralSkillResult();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                int value = reader.ReadInt32();
				obj.index = value;
				continue;
			}
			if (argNum == 3) {
				if (obj == default(Log_ProtoBuf_Data.GeneralSkillResult)) {
					Log_ProtoBuf_Data.GeneralSkillResult created = new Log_ProtoBuf_Data.GeneralSkillResult();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                int value = reader.ReadInt32();
				obj.remain = value;
				continue;
			}
			if (argNum == 4) {
				if (obj == default(Log_ProtoBuf_Data.GeneralSkillResult)) {
					Log_ProtoBuf_Data.GeneralSkillResult created = new Log_ProtoBuf_Data.GeneralSkillResult();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                int value = reader.ReadInt32();
				obj.value = value;
				continue;
			}
			// Unknown field numbers, including any later than 4, are skipped after the instance is
			// created, so older readers can accept newer data.
			if (obj == default(Log_ProtoBuf_Data.GeneralSkillResult)) {
				Log_ProtoBuf_Data.GeneralSkillResult created = new Log_ProtoBuf_Data.GeneralSkillResult();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			reader.SkipField();
		}
		// Ensures that an empty GeneralSkillResult message still returns a new instance instead of
		// null.
		if (obj == default(Log_ProtoBuf_Data.GeneralSkillResult)) {
			Log_ProtoBuf_Data.GeneralSkillResult created = new Log_ProtoBuf_Data.GeneralSkillResult();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Writes an AdventureBattleResult as fields 1 to 10. Every member equal to its default (0 or
	/// false) is left out of the output, so an all-default object produces an empty message.
	/// </summary>
	private static void Write(Log_ProtoBuf_Data.AdventureBattleResult obj, ProtoBuf.ProtoWriter writer) {
		if (obj.GetType() != typeof(Log_ProtoBuf_Data.AdventureBattleResult)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Log_ProtoBuf_Data.AdventureBattleResult), obj.GetType());
		}
        int monster = obj.monster;
		if (monster != default(int)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(monster, writer);
		}
        // monsterHp and playerHp are 64-bit and use WriteInt64. The matching Read must use
        // ReadInt64, or large values would not fit.
        long monsterHp = obj.monsterHp;
		if (monsterHp != default(long)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(monsterHp, writer);
		}
        long playerHp = obj.playerHp;
		if (playerHp != default(long)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(playerHp, writer);
		}
        // false is the default and is not written. true goes out as the one-byte varint 1 after
        // its header.
        bool isAttack = obj.isAttack;
		if (isAttack != default(bool)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(isAttack, writer);
		}
        bool isDodge = obj.isDodge;
		if (isDodge != default(bool)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(isDodge, writer);
		}
        int damage = obj.damage;
		if (damage != default(int)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(damage, writer);
		}
        int resultItem = obj.resultItem;
		if (resultItem != default(int)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(resultItem, writer);
		}
        bool isJackpot = obj.isJackpot;
		if (isJackpot != default(bool)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(isJackpot, writer);
		}
        int finalItemCnt = obj.finalItemCnt;
		if (finalItemCnt != default(int)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(finalItemCnt, writer);
		}
        // Field 10's header is (10 << 3) | 0 = 80, which still fits in one byte, as do all field
        // numbers up to 15.
        int dice = obj.dice;
		if (dice != default(int)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(dice, writer);
		}
	}

	/// <summary>
	/// Reads the ten AdventureBattleResult fields back into obj, creating it on demand. Each branch
	/// reads with the same width and type that Write used for that field number.
	/// </summary>
	private static Log_ProtoBuf_Data.AdventureBattleResult Read(Log_ProtoBuf_Data.AdventureBattleResult obj, ProtoBuf.ProtoReader reader) {
		int argNum = 0;
		while ((argNum = reader.ReadFieldHeader()) > 0) {
			if (argNum == 1) {
				if (obj == default(Log_ProtoBuf_Data.AdventureBattleResult)) {
					Log_ProtoBuf_Data.AdventureBattleResult created = new Log_ProtoBuf_Data.AdventureBattleResult();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                int value = reader.ReadInt32();
				obj.monster = value;
				continue;
			}
			if (argNum == 2) {
				if (obj == default(Log_ProtoBuf_Data.AdventureBattleResult)) {
					Log_ProtoBuf_Data.AdventureBattleResult created = new Log_ProtoBuf_Data.AdventureBattleResult();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                // Field 2 is read as a 64-bit varint to match WriteInt64. Fields 1 and 6, by
                // contrast, are read as Int32.
                long value = reader.ReadInt64();
				obj.monsterHp = value;
				continue;
			}
			if (argNum == 3) {
				if (obj == default(Log_ProtoBuf_Data.AdventureBattleResult)) {
					Log_ProtoBuf_Data.AdventureBattleResult created = new Log_ProtoBuf_Data.AdventureBattleResult();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                long value = reader.ReadInt64();
				obj.playerHp = value;
				continue;
			}
			if (argNum == 4) {
				if (obj == default(Log_ProtoBuf_Data.AdventureBattleResult)) {
					Log_ProtoBuf_Data.AdventureBattleResult created = new Log_ProtoBuf_Data.AdventureBattleResult();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                bool flag = reader.ReadBoolean();
				obj.isAttack = flag;
				continue;
			}
			if (argNum == 5) {
				if (obj == default(Log_ProtoBuf_Data.AdventureBattleResult)) {
					Log_ProtoBuf_Data.AdventureBattleResult created = new Log_ProtoBuf_Data.AdventureBattleResult();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                bool flag = reader.ReadBoolean();
				obj.isDodge = flag;
				continue;
			}
			if (argNum == 6) {
				if (obj == default(Log_ProtoBuf_Data.AdventureBattleResult)) {
					Log_ProtoBuf_Data.AdventureBattleResult created = new Log_ProtoBuf_Data.AdventureBattleResult();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                int value = reader.ReadInt32();
				obj.damage = value;
				continue;
			}
			if (argNum == 7) {
				if (obj == default(Log_ProtoBuf_Data.AdventureBattleResult)) {
					Log_ProtoBuf_Data.AdventureBattleResult created = new Log_ProtoBuf_Data.AdventureBattleResult();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                int value = reader.ReadInt32();
				obj.resultItem = value;
				continue;
			}
			if (argNum == 8) {
				if (obj == default(Log_ProtoBuf_Data.AdventureBattleResult)) {
					Log_ProtoBuf_Data.AdventureBattleResult created = new Log_ProtoBuf_Data.AdventureBattleResult();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                bool flag = reader.ReadBoolean();
				obj.isJackpot = flag;
				continue;
			}
			if (argNum == 9) {
				if (obj == default(Log_ProtoBuf_Data.AdventureBattleResult)) {
					Log_ProtoBuf_Data.AdventureBattleResult created = new Log_ProtoBuf_Data.AdventureBattleResult();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                int value = reader.ReadInt32();
				obj.finalItemCnt = value;
				continue;
			}
			if (argNum == 10) {
				if (obj == default(Log_ProtoBuf_Data.AdventureBattleResult)) {
					Log_ProtoBuf_Data.AdventureBattleResult created = new Log_ProtoBuf_Data.AdventureBattleResult();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                int value = reader.ReadInt32();
				obj.dice = value;
				continue;
			}
			// Any field number outside 1 to 10 reaches this point, creates the instance if needed,
			// and is skipped.
			if (obj == default(Log_ProtoBuf_Data.AdventureBattleResult)) {
				Log_ProtoBuf_Data.AdventureBattleResult created = new Log_ProtoBuf_Data.AdventureBattleResult();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			reader.SkipField();
		}
		// An empty battle-result message returns a fresh default instance.
		if (obj == default(Log_ProtoBuf_Data.AdventureBattleResult)) {
			Log_ProtoBuf_Data.AdventureBattleResult created = new Log_ProtoBuf_Data.AdventureBattleResult();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Writes an AdventureTradeResult. Scalar fields are varints, and field 4 is a nested
	/// AdventureTradeDealer message written only when dealer is not null.
	/// </summary>
	private static void Write(Log_ProtoBuf_Data.AdventureTradeResult obj, ProtoBuf.ProtoWriter writer) {
		if (obj.GetType() != typeof(Log_ProtoBuf_Data.AdventureTradeResult)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Log_ProtoBuf_Data.AdventureTradeResult), obj.GetType());
		}
        int curDealer = obj.curDealer;
		if (curDealer != default(int)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(curDealer, writer);
		}
        int dealerDice = obj.dealerDice;
		if (dealerDice != default(int)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(dealerDice, writer);
		}
        int playerDice = obj.playerDice;
		if (playerDice != default(int)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(playerDice, writer);
		}
        Log_ProtoBuf_Data.AdventureTradeDealer dealer = obj.dealer;
		if (dealer != default(Log_ProtoBuf_Data.AdventureTradeDealer)) {
			// Wire type String marks a length-delimited field. Here it carries an embedded message
			// rather than text.
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
			// StartSubItem opens the nested message. The token it returns ties the later
			// EndSubItem to this exact sub-item, so the dealer's fields are framed and sized as
			// one length-delimited block.
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(dealer, writer);
			// Overload resolution on the static type of dealer picks the Write overload for
			// AdventureTradeDealer, which emits the nested fields between the start and end calls.
			Write(dealer, writer);
			// EndSubItem must receive the same token and must run after the nested Write, or the
			// length prefix and nesting would not match the bytes written.
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
        int command = obj.command;
		if (command != default(int)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(command, writer);
		}
        bool success = obj.success;
		if (success != default(bool)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(success, writer);
		}
	}

	/// <summary>
	/// Reads an AdventureTradeResult, merging into obj when one is given. The nested dealer at
	/// field 4 is also merged rather than replaced.
	/// </summary>
	private static Log_ProtoBuf_Data.AdventureTradeResult Read(Log_ProtoBuf_Data.AdventureTradeResult obj, ProtoBuf.ProtoReader reader) {
		int argNum = 0;
		while ((argNum = reader.ReadFieldHeader()) > 0) {
			if (argNum == 1) {
				if (obj == default(Log_ProtoBuf_Data.AdventureTradeResult)) {
					Log_ProtoBuf_Data.AdventureTradeResult created = new Log_ProtoBuf_Data.AdventureTradeResult();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                int value = reader.ReadInt32();
				obj.curDealer = value;
				continue;
			}
			if (argNum == 2) {
				if (obj == default(Log_ProtoBuf_Data.AdventureTradeResult)) {
					Log_ProtoBuf_Data.AdventureTradeResult created = new Log_ProtoBuf_Data.AdventureTradeResult();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                int value = reader.ReadInt32();
				obj.dealerDice = value;
				continue;
			}
			if (argNum == 3) {
				if (obj == default(Log_ProtoBuf_Data.AdventureTradeResult)) {
					Log_ProtoBuf_Data.AdventureTradeResult created = new Log_ProtoBuf_Data.AdventureTradeResult();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                int value = reader.ReadInt32();
				obj.playerDice = value;
				continue;
			}
			if (argNum == 4) {
				if (obj == default(Log_ProtoBuf_Data.AdventureTradeResult)) {
					Log_ProtoBuf_Data.AdventureTradeResult created = new Log_ProtoBuf_Data.AdventureTradeResult();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                // The current dealer, possibly null, is passed down so that the nested Read
                // updates an existing dealer in place instead of building a new one.
                Log_ProtoBuf_Data.AdventureTradeDealer current = obj.dealer;
				// StartSubItem limits the reader to the nested message's length, so the nested
				// Read loop sees 0 from ReadFieldHeader at its end instead of reading the outer
				// fields.
				ProtoBuf.SubItemToken subToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				// The dealer overload of Read is chosen by the type of current. It returns either
				// current or a new instance.
				Log_ProtoBuf_Data.AdventureTradeDealer read = Read(current, reader);
				ProtoBuf.ProtoReader.EndSubItem(subToken, reader);
                Log_ProtoBuf_Data.AdventureTradeDealer dealer = read;
				// The result is assigned only when non-null, so obj.dealer is never cleared by
				// this branch.
				if (dealer != default(Log_ProtoBuf_Data.AdventureTradeDealer)) {
					obj.dealer = dealer;
				}
				continue;
			}
			if (argNum == 5) {
				if (obj == default(Log_ProtoBuf_Data.AdventureTradeResult)) {
					Log_ProtoBuf_Data.AdventureTradeResult created = new Log_ProtoBuf_Data.AdventureTradeResult();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                int value = reader.ReadInt32();
				obj.command = value;
				continue;
			}
			if (argNum == 6) {
				if (obj == default(Log_ProtoBuf_Data.AdventureTradeResult)) {
					Log_ProtoBuf_Data.AdventureTradeResult created = new Log_ProtoBuf_Data.AdventureTradeResult();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                bool flag = reader.ReadBoolean();
				obj.success = flag;
				continue;
			}
			if (obj == default(Log_ProtoBuf_Data.AdventureTradeResult)) {
				Log_ProtoBuf_Data.AdventureTradeResult created = new Log_ProtoBuf_Data.AdventureTradeResult();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			// Unrecognised fields of the trade result are skipped, including any nested messages
			// they contain.
			reader.SkipField();
		}
		if (obj == default(Log_ProtoBuf_Data.AdventureTradeResult)) {
			Log_ProtoBuf_Data.AdventureTradeResult created = new Log_ProtoBuf_Data.AdventureTradeResult();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Writes an AdventureExplorationResult. Field 3 holds the nested AdventureExplorationField,
	/// which is encoded by the Write overload defined below this method.
	/// </summary>
	private static void Write(Log_ProtoBuf_Data.AdventureExplorationResult obj, ProtoBuf.ProtoWriter writer) {
		if (obj.GetType() != typeof(Log_ProtoBuf_Data.AdventureExplorationResult)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Log_ProtoBuf_Data.AdventureExplorationResult), obj.GetType());
		}
        int dice = obj.dice;
		if (dice != default(int)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(dice, writer);
		}
        int position = obj.position;
		if (position != default(int)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(position, writer);
		}
        // The member named field is stored under field number 3. A null value means the nested
        // message is left out entirely.
        Log_ProtoBuf_Data.AdventureExplorationField explorationField = obj.field;
		if (explorationField != default(Log_ProtoBuf_Data.AdventureExplorationField)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(explorationField, writer);
			// This calls the AdventureExplorationField Write shown below, which emits type, id and
			// value as fields 1 to 3 inside this sub-item.
			Write(explorationField, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
        // curStack is 64-bit and is written with WriteInt64, so the reader's field 4 branch must
        // use ReadInt64.
        long curStack = obj.curStack;
		if (curStack != default(long)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(curStack, writer);
		}
        int finalResult = obj.finalResult;
		if (finalResult != default(int)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(finalResult, writer);
		}
	}

	/// <summary>
	/// Reads an AdventureExplorationResult. Fields 1, 2 and 5 are int32 values, field 4 is a 64-bit
	/// value, and field 3 is a nested message read through the AdventureExplorationField Read
	/// below.
	/// </summary>
	private static Log_ProtoBuf_Data.AdventureExplorationResult Read(Log_ProtoBuf_Data.AdventureExplorationResult obj, ProtoBuf.ProtoReader reader) {
		int argNum = 0;
		while ((argNum = reader.ReadFieldHeader()) > 0) {
			if (argNum == 1) {
				if (obj == default(Log_ProtoBuf_Data.AdventureExplorationResult)) {
					Log_ProtoBuf_Data.AdventureExplorationResult created = new Log_ProtoBuf_Data.AdventureExplorationResult();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                int value = reader.ReadInt32();
				obj.dice = value;
				continue;
			}
			if (argNum == 2) {
				if (obj == default(Log_ProtoBuf_Data.AdventureExplorationResult)) {
					Log_ProtoBuf_Data.AdventureExplorationResult created = new Log_ProtoBuf_Data.AdventureExplorationResult();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                int value = reader.ReadInt32();
				obj.position = value;
				continue;
			}
			if (argNum == 3) {
				if (obj == default(Log_ProtoBuf_Data.AdventureExplorationResult)) {
					Log_ProtoBuf_Data.AdventureExplorationResult created = new Log_ProtoBuf_Data.AdventureExplorationResult();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                // Passing the existing field lets the nested Read overwrite only the members
                // present in the stream, for example just id, and keep type and value unchanged.
                Log_ProtoBuf_Data.AdventureExplorationField current = obj.field;
				ProtoBuf.SubItemToken subToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				Log_ProtoBuf_Data.AdventureExplorationField read = Read(current, reader);
				// EndSubItem returns the reader to the outer message and checks that the nested
				// Read consumed exactly the sub-item's bytes.
				ProtoBuf.ProtoReader.EndSubItem(subToken, reader);
                Log_ProtoBuf_Data.AdventureExplorationField explorationField = read;
				// A null result cannot come back from the nested Read shown below, since it always
				// creates an instance. The assignment therefore always runs here.
				if (explorationField != default(Log_ProtoBuf_Data.AdventureExplorationField)) {
					obj.field = explorationField;
				}
				continue;
			}
			if (argNum == 4) {
				if (obj == default(Log_ProtoBuf_Data.AdventureExplorationResult)) {
					Log_ProtoBuf_Data.AdventureExplorationResult created = new Log_ProtoBuf_Data.AdventureExplorationResult();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                long value = reader.ReadInt64();
				obj.curStack = value;
				continue;
			}
			if (argNum == 5) {
				if (obj == default(Log_ProtoBuf_Data.AdventureExplorationResult)) {
					Log_ProtoBuf_Data.AdventureExplorationResult created = new Log_ProtoBuf_Data.AdventureExplorationResult();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                int value = reader.ReadInt32();
				obj.finalResult = value;
				continue;
			}
			if (obj == default(Log_ProtoBuf_Data.AdventureExplorationResult)) {
				Log_ProtoBuf_Data.AdventureExplorationResult created = new Log_ProtoBuf_Data.AdventureExplorationResult();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			reader.SkipField();
		}
		// With no fields present, an empty exploration result is still returned as a new instance.
		if (obj == default(Log_ProtoBuf_Data.AdventureExplorationResult)) {
			Log_ProtoBuf_Data.AdventureExplorationResult created = new Log_ProtoBuf_Data.AdventureExplorationResult();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Writes the three int32 members of an AdventureExplorationField as varint fields 1 to 3.
	/// Zero-valued members are left out.
	/// </summary>
	private static void Write(Log_ProtoBuf_Data.AdventureExplorationField obj, ProtoBuf.ProtoWriter writer) {
		if (obj.GetType() != typeof(Log_ProtoBuf_Data.AdventureExplorationField)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Log_ProtoBuf_Data.AdventureExplorationField), obj.GetType());
		}
        int type = obj.type;
		if (type != default(int)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(type, writer);
		}
        int id = obj.id;
		if (id != default(int)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(id, writer);
		}
        int value = obj.value;
		if (value != default(int)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(value, writer);
		}
	}

	/// <summary>
	/// Reads an AdventureExplorationField. When it is called from the exploration-result Read, the
	/// reader is bounded by the sub-item, so the loop ends at the nested message's end rather than
	/// at the end of the stream.
	/// </summary>
	private static Log_ProtoBuf_Data.AdventureExplorationField Read(Log_ProtoBuf_Data.AdventureExplorationField obj, ProtoBuf.ProtoReader reader) {
		int argNum = 0;
		while ((argNum = reader.ReadFieldHeader()) > 0) {
			if (argNum == 1) {
				if (obj == default(Log_ProtoBuf_Data.AdventureExplorationField)) {
					Log_ProtoBuf_Data.AdventureExplorationField created = new Log_ProtoBuf_Data.AdventureExplorationField();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                int value = reader.ReadInt32();
				obj.type = value;
				continue;
			}
			if (argNum == 2) {
				if (obj == default(Log_ProtoBuf_Data.AdventureExplorationField)) {
					Log_ProtoBuf_Data.AdventureExplorationField created = new Log_ProtoBuf_Data.AdventureExplorationField();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                int value = reader.ReadInt32();
				obj.id = value;
				continue;
			}
			if (argNum == 3) {
				if (obj == default(Log_ProtoBuf_Data.AdventureExplorationField)) {
					Log_ProtoBuf_Data.AdventureExplorationField created = new Log_ProtoBuf_Data.AdventureExplorationField();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                int value = reader.ReadInt32();
				obj.value = value;
				continue;
			}
			// Extra field numbers inside the nested message are skipped without affecting the
			// outer result.
			if (obj == default(Log_ProtoBuf_Data.AdventureExplorationField)) {
				Log_ProtoBuf_Data.AdventureExplorationField created = new Log_ProtoBuf_Data.AdventureExplorationField();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			reader.SkipField();
		}
		// A nested message with a zero length still yields a non-null AdventureExplorationField,
		// which the caller assigns to its field member.
		if (obj == default(Log_ProtoBuf_Data.AdventureExplorationField)) {
			Log_ProtoBuf_Data.AdventureExplorationField created = new Log_ProtoBuf_Data.AdventureExplorationField();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Writes an AdventureRoll: command as field 1, then each element of args as its own field 2.
	/// This is the unpacked repeated encoding.
	/// </summary>
	private static void Write(Log_ProtoBuf_Data.AdventureRoll obj, ProtoBuf.ProtoWriter writer) {
		if (obj.GetType() != typeof(Log_ProtoBuf_Data.AdventureRoll)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Log_ProtoBuf_Data.AdventureRoll), obj.GetType());
		}
        int command = obj.command;
		if (command != default(int)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(command, writer);
		}
        System.Collections.Generic.List<int> args = obj.args;
		// A null args list writes nothing. An empty list also writes nothing, so on reading both
		// appear the same: args stays null on a fresh instance.
		if (args != default(System.Collections.Generic.List<int>)) {
            System.Collections.Generic.List<int> collection = args;
            // The struct enumerator walks the list in order, which keeps element order on the
            // wire. Changing the list during the loop makes List<T>'s enumerator throw.
            System.Collections.Generic.List<int>.Enumerator iterator = collection.GetEnumerator();
            try {
                while (iterator.MoveNext()) {
                    int item = iterator.Current;
                    // Every element repeats the header. For args [3, 7] the output is 16, 3, 16,
                    // 7, where 16 is (2 << 3) | 0. Zero elements are still written here, unlike
                    // the scalar fields.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(item, writer);
                }
            }
            finally {
                // The finally block disposes the enumerator even if a write throws partway through
                // the list.
                iterator.Dispose();
            }
		}
	}

	/// <summary>
	/// Reads an AdventureRoll. Field 2 is accepted in either unpacked or packed form, and its
	/// elements are appended to args.
	/// </summary>
	private static Log_ProtoBuf_Data.AdventureRoll Read(Log_ProtoBuf_Data.AdventureRoll obj, ProtoBuf.ProtoReader reader) {
		int argNum = 0;
		while ((argNum = reader.ReadFieldHeader()) > 0) {
			if (argNum == 1) {
				if (obj == default(Log_ProtoBuf_Data.AdventureRoll)) {
					Log_ProtoBuf_Data.AdventureRoll created = new Log_ProtoBuf_Data.AdventureRoll();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                int value = reader.ReadInt32();
				obj.command = value;
				continue;
			}
			if (argNum == 2) {
				if (obj == default(Log_ProtoBuf_Data.AdventureRoll)) {
					Log_ProtoBuf_Data.AdventureRoll created = new Log_ProtoBuf_Data.AdventureRoll();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
                // An existing args list is reused and appended to, so reading into a populated
                // instance keeps its earlier elements ahead of the new ones.
                System.Collections.Generic.List<int> list = obj.args;
                System.Collections.Generic.List<int> existing = list;
				if (list == default(System.Collections.Generic.List<int>)) {
					list = new System.Collections.Generic.List<int>();
				}
				// A varint wire type means unpacked elements, one per header. Wire type String
				// means a packed, length-prefixed run of varints. Both forms are accepted whatever
				// Write produced.
				if (reader.WireType != ProtoBuf.WireType.String) {
                    // argNum is reloaded from the reader, which gives 2 here, so
                    // TryReadFieldHeader can match further headers for the same field.
                    argNum = reader.FieldNumber;
					do {
						list.Add(reader.ReadInt32());
					} while (reader.TryReadFieldHeader(argNum));
				} else {
					// The packed form is one length-delimited block. StartSubItem bounds the
					// reader to it, so the varints inside need no headers of their own.
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
					// HasSubValue returns true while bytes remain in the block. For a packed
					// payload of bytes 3, 7 the loop adds 3 and 7 and then stops.
					while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) {
						list.Add(reader.ReadInt32());
					}
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
				}
                // If the list was created here, existing differs from list and the new list is
                // stored on obj. If obj already had a list, it was filled in place and no
                // assignment is needed.
                existing = (existing == list) ? default(System.Collections.Generic.List<int>) : list;
				if (existing != default(System.Collections.Generic.List<int>)) {
					obj.args = existing;
				}
				continue;
			}
			// Unknown field numbers on an AdventureRoll are skipped after the instance is ensured.
			if (obj == default(Log_ProtoBuf_Data.AdventureRoll)) {
				Log_ProtoBuf_Data.AdventureRoll created = new Log_ProtoBuf_Data.AdventureRoll();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			reader.SkipField();
		}
		// An empty message returns a new AdventureRoll whose args stays null, because no field 2
		// was read.
		if (obj == default(Log_ProtoBuf_Data.AdventureRoll)) {
			Log_ProtoBuf_Data.AdventureRoll created = new Log_ProtoBuf_Data.AdventureRoll();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}
}
