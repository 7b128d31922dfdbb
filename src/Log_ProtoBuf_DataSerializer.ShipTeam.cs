public sealed partial class Log_ProtoBuf_DataSerializer : ProtoBuf.Meta.TypeModel {
	private static void Write (global::Log_ProtoBuf_Data.UserShipList obj, global::ProtoBuf.ProtoWriter dest) {
		// Only the exact declared type is accepted. A derived instance is rejected by
		// ThrowUnexpectedSubtype rather than written, because the writer below emits only the
		// fields of this type.
		if ((((object) obj).GetType() != typeof(global::Log_ProtoBuf_Data.UserShipList))) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.UserShipList), obj.GetType());
		}
		System.Collections.Generic.List<global::Log_ProtoBuf_Data.UserShip> ships = obj.ships;
		global::ProtoBuf.SubItemToken token;
		// A null list writes nothing, and so does an empty one. On read, the list is only created
		// when at least one element arrives, so a round trip can turn an empty list into null.
		if (ships != null) {
			foreach (global::Log_ProtoBuf_Data.UserShip ship in ships) {
				// The elements are not packed. Each ship gets its own field-1 header with the
				// length-delimited wire type, followed by its nested message.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				// StartSubItem and EndSubItem bracket the nested message so the writer can record
				// its length prefix. Every StartSubItem must be closed by EndSubItem with the same
				// token before the next field is written.
				token = global::ProtoBuf.ProtoWriter.StartSubItem(ship, dest);
				// Each ship is written through the UserShip overload of Write, nested inside the
				// sub-item opened just above.
				Write(ship, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}

		global::Log_ProtoBuf_Data.Response response = obj.response;
		// The response always goes last, as field 1000, and is omitted entirely when null.
		if (response == null) {
			return;
		}

		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1000, global::ProtoBuf.WireType.String, dest);
		token = global::ProtoBuf.ProtoWriter.StartSubItem(response, dest);
		Write(response, dest);
		global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
	}
	/// <summary>
	/// Decodes one UserShipList message. The instance is created lazily on the first field header,
	/// so a caller that passes an existing obj has the incoming fields merged into it instead of
	/// getting a new object.
	/// </summary>
	private static global::Log_ProtoBuf_Data.UserShipList Read (global::Log_ProtoBuf_Data.UserShipList obj, global::ProtoBuf.ProtoReader source) {
		int field;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop.
		while ((field = source.ReadFieldHeader()) > 0) {
			if (obj == null) {
				obj = new global::Log_ProtoBuf_Data.UserShipList();
				global::ProtoBuf.ProtoReader.NoteObject(obj, source);
			}
			global::ProtoBuf.SubItemToken token;
			switch (field) {
				case 1: {
					System.Collections.Generic.List<global::Log_ProtoBuf_Data.UserShip> ships = obj.ships;
					// An existing list is appended to, not replaced. Merging into an obj that
					// already holds ships therefore keeps the old ships and adds the new ones, and
					// a list created here is only attached after all its elements are read.
					bool created = ships == null;
					if (created) {
						ships = new System.Collections.Generic.List<global::Log_ProtoBuf_Data.UserShip>();
					}
					int fieldNumber = source.FieldNumber;
					// The first element's header has already been consumed. TryReadFieldHeader
					// consumes the next header only when it carries the same field number, so a
					// run of consecutive field-1 entries is read in one pass. A later field-1
					// entry re-enters this case and appends again.
					do {
						token = global::ProtoBuf.ProtoReader.StartSubItem(source);
						// Passing null makes every element a fresh UserShip, so consecutive
						// entries never merge into one another.
						global::Log_ProtoBuf_Data.UserShip ship = Read((global::Log_ProtoBuf_Data.UserShip) null, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token, source);
						ships.Add(ship);
					} while (source.TryReadFieldHeader(fieldNumber));
					if (created) {
						obj.ships = ships;
					}
					break;
				}
				case 1000: {
					token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					// The existing response is passed in, so several field-1000 occurrences merge
					// into one Response object instead of the last one replacing the earlier ones.
					global::Log_ProtoBuf_Data.Response response = Read(obj.response, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					// If Read returns null, the response already on obj is kept.
					if (response != null) {
						obj.response = response;
					}
					break;
				}
				default:
					// Unknown field numbers are skipped, so messages carrying extra fields still
					// decode.
					source.SkipField();
					break;
			}
		}
		// A message with zero fields and a null obj still yields a non-null, empty instance.
		if (obj == null) {
			obj = new global::Log_ProtoBuf_Data.UserShipList();
			global::ProtoBuf.ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}
	/// <summary>
	/// Every scalar is written only when it differs from its default (0, 0L or false). On read,
	/// such an omitted field leaves the target member untouched, so a merged-into instance keeps
	/// its previous value for it.
	/// </summary>
	private static void Write (global::Log_ProtoBuf_Data.UserTeam obj, global::ProtoBuf.ProtoWriter dest) {
		if ((((object) obj).GetType() != typeof(global::Log_ProtoBuf_Data.UserTeam))) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.UserTeam), obj.GetType());
		}

		int id = obj.id;
		if (id != 0) {
			// Int32 values are written as varints. For example, id = 150 encodes as the tag byte
			// 0x08 (field 1 shifted left 3, wire type 0) followed by 0x96 0x01. A negative value
			// is sign-extended and takes ten bytes.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(id, dest);
		}

		int type = obj.type;
		if (type != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(type, dest);
		}

		long departureTime = obj.departureTime;
		// The 64-bit times use the same varint form as field 3 and field 4 and are skipped when
		// exactly 0.
		if (departureTime != 0L) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(departureTime, dest);
		}

		long returnTime = obj.returnTime;
		if (returnTime != 0L) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(returnTime, dest);
		}

		global::ProtoBuf.SubItemToken token;
		System.Collections.Generic.List<int> heroIds = obj.heroIds;
		// The hero ids are written packed: one field-5 length-delimited block holds all the
		// varints. A non-null empty list still writes the header and a zero length. For example,
		// [3, 300] becomes 0x2A, length 3, then 0x03 0xAC 0x02.
		if (heroIds != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
			token = global::ProtoBuf.ProtoWriter.StartSubItem(heroIds, dest);
			// SetPackedField(5) makes the writer suppress the field-5 headers requested inside the
			// loop, so only the raw values land inside the block. EndSubItem clears this setting
			// again.
			global::ProtoBuf.ProtoWriter.SetPackedField(5, dest);
			foreach (int heroId in heroIds) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt32(heroId, dest);
			}
			global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}

		bool isSailing = obj.isSailing;
		// A bool is written only when true. A false value produces no bytes.
		if (isSailing) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(isSailing, dest);
		}

		bool isSailingBack = obj.isSailingBack;
		if (isSailingBack) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(isSailingBack, dest);
		}

		string teamName = obj.teamName;
		// A null name is skipped, but an empty string is still written as a zero-length field.
		if (teamName != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(teamName, dest);
		}

		long gold = obj.gold;
		if (gold != 0L) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(gold, dest);
		}

		System.Collections.Generic.Dictionary<int, int> artifacts = obj.artifacts;
		if (artifacts != null) {
			// Each dictionary entry is written as its own field-10 sub-message, encoded by the
			// KeyValuePair overload of Write. StartSubItem gets null because the pair is a struct.
			// The order of entries follows the dictionary's enumeration order, which is not
			// defined.
			foreach (System.Collections.Generic.KeyValuePair<int, int> entry in artifacts) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
				token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
				Write(entry, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}

		// The items dictionary uses the same repeated-entry layout as artifacts, but on field 11.
		System.Collections.Generic.Dictionary<int, int> items = obj.items;
		if (items != null) {
			foreach (System.Collections.Generic.KeyValuePair<int, int> entry in items) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
				token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
				Write(entry, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}

		// Fields 12 to 23 are all plain int32 varints, each left out when zero.
		int exp = obj.exp;
		if (exp != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(exp, dest);
		}

		int shipId = obj.shipId;
		if (shipId != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(shipId, dest);
		}

		int tier = obj.tier;
		if (tier != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(tier, dest);
		}

		int rankId = obj.rankId;
		if (rankId != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(rankId, dest);
		}

		int bp = obj.bp;
		if (bp != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(bp, dest);
		}

		int tp = obj.tp;
		if (tp != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(tp, dest);
		}

		int ep = obj.ep;
		if (ep != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(ep, dest);
		}

		int artifactBp = obj.artifactBp;
		if (artifactBp != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(artifactBp, dest);
		}

		int artifactTp = obj.artifactTp;
		if (artifactTp != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(artifactTp, dest);
		}

		int artifactEp = obj.artifactEp;
		if (artifactEp != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(artifactEp, dest);
		}

		int cost = obj.cost;
		if (cost != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(cost, dest);
		}

		int maxCost = obj.maxCost;
		if (maxCost != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(maxCost, dest);
		}

		// Field 24 is the last scalar and follows the same rule as the other bools.
		bool inAdventure = obj.inAdventure;
		if (inAdventure) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(inAdventure, dest);
		}

		// As in the list types, the response is written last as field 1000, and only when
		// non-null.
		global::Log_ProtoBuf_Data.Response response = obj.response;
		if (response == null) {
			return;
		}

		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1000, global::ProtoBuf.WireType.String, dest);
		token = global::ProtoBuf.ProtoWriter.StartSubItem(response, dest);
		Write(response, dest);
		global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
	}
	/// <summary>
	/// Decodes one UserTeam, merging into obj when one is supplied. A scalar field that appears
	/// twice keeps its last value, because each occurrence simply overwrites the member.
	/// </summary>
	private static global::Log_ProtoBuf_Data.UserTeam Read (global::Log_ProtoBuf_Data.UserTeam obj, global::ProtoBuf.ProtoReader source) {
		int field;
		while ((field = source.ReadFieldHeader()) > 0) {
			if (obj == null) {
				obj = new global::Log_ProtoBuf_Data.UserTeam();
				global::ProtoBuf.ProtoReader.NoteObject(obj, source);
			}
			global::ProtoBuf.SubItemToken token;
			switch (field) {
				case 1:
					obj.id = source.ReadInt32();
					break;
				case 2:
					obj.type = source.ReadInt32();
					break;
				case 3:
					obj.departureTime = source.ReadInt64();
					break;
				case 4:
					obj.returnTime = source.ReadInt64();
					break;
				case 5: {
					System.Collections.Generic.List<int> heroIds = obj.heroIds;
					bool created = heroIds == null;
					if (created) {
						heroIds = new System.Collections.Generic.List<int>();
					}
					// Both encodings of field 5 are accepted. A length-delimited header means a
					// packed block, which is read until the sub-item is exhausted. Any other wire
					// type means plain varints, each with its own header. In both cases the values
					// are appended to any existing list.
					if (source.WireType != global::ProtoBuf.WireType.String) {
						int fieldNumber = source.FieldNumber;
						do {
							heroIds.Add(source.ReadInt32());
						} while (source.TryReadFieldHeader(fieldNumber));
					} else {
						token = global::ProtoBuf.ProtoReader.StartSubItem(source);
						// HasSubValue returns true while bytes remain inside the packed block, so
						// the loop stops exactly at the block's end.
						while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) {
							heroIds.Add(source.ReadInt32());
						}
						global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					}
					if (created) {
						obj.heroIds = heroIds;
					}
					break;
				}
				case 6:
					obj.isSailing = source.ReadBoolean();
					break;
				case 7:
					obj.isSailingBack = source.ReadBoolean();
					break;
				case 8: {
					string teamName = source.ReadString();
					// The name member is only assigned when ReadString returns a non-null value;
					// otherwise it keeps what it held.
					if (teamName != null) {
						obj.teamName = teamName;
					}
					break;
				}
				case 9:
					obj.gold = source.ReadInt64();
					break;
				case 10: {
					System.Collections.Generic.Dictionary<int, int> artifacts = obj.artifacts;
					bool created = artifacts == null;
					if (created) {
						artifacts = new System.Collections.Generic.Dictionary<int, int>();
					}
					int fieldNumber = source.FieldNumber;
					do {
						token = global::ProtoBuf.ProtoReader.StartSubItem(source);
						// Each entry starts from a default pair and is decoded by the KeyValuePair
						// overload of Read. Adding it through ICollection.Add throws on a key that
						// is already present, so a duplicate key in the stream, or one already in
						// a merged-into dictionary, fails rather than overwriting.
						System.Collections.Generic.KeyValuePair<int, int> entry = Read(default(System.Collections.Generic.KeyValuePair<int, int>), source);
						global::ProtoBuf.ProtoReader.EndSubItem(token, source);
						((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<int, int>>) artifacts).Add(entry);
					} while (source.TryReadFieldHeader(fieldNumber));
					if (created) {
						obj.artifacts = artifacts;
					}
					break;
				}
				case 11: {
					System.Collections.Generic.Dictionary<int, int> items = obj.items;
					bool created = items == null;
					if (created) {
						items = new System.Collections.Generic.Dictionary<int, int>();
					}
					int fieldNumber = source.FieldNumber;
					do {
						token = global::ProtoBuf.ProtoReader.StartSubItem(source);
						// The items dictionary follows the same rule: a repeated key throws
						// instead of replacing the value.
						System.Collections.Generic.KeyValuePair<int, int> entry = Read(default(System.Collections.Generic.KeyValuePair<int, int>), source);
						global::ProtoBuf.ProtoReader.EndSubItem(token, source);
						((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<int, int>>) items).Add(entry);
					} while (source.TryReadFieldHeader(fieldNumber));
					if (created) {
						obj.items = items;
					}
					break;
				}
				case 12:
					obj.exp = source.ReadInt32();
					break;
				case 13:
					obj.shipId = source.ReadInt32();
					break;
				case 14:
					obj.tier = source.ReadInt32();
					break;
				case 15:
					obj.rankId = source.ReadInt32();
					break;
				case 16:
					obj.bp = source.ReadInt32();
					break;
				case 17:
					obj.tp = source.ReadInt32();
					break;
				case 18:
					obj.ep = source.ReadInt32();
					break;
				case 19:
					obj.artifactBp = source.ReadInt32();
					break;
				case 20:
					obj.artifactTp = source.ReadInt32();
					break;
				case 21:
					obj.artifactEp = source.ReadInt32();
					break;
				case 22:
					obj.cost = source.ReadInt32();
					break;
				case 23:
					obj.maxCost = source.ReadInt32();
					break;
				case 24:
					obj.inAdventure = source.ReadBoolean();
					break;
				// Several field-1000 occurrences merge into the same Response, and a null result
				// keeps the existing response.
				case 1000: {
					token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					global::Log_ProtoBuf_Data.Response response = Read(obj.response, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					if (response != null) {
						obj.response = response;
					}
					break;
				}
				default:
					// Unknown fields, including any numbers between 25 and 999, are skipped.
					source.SkipField();
					break;
			}
		}
		// An empty message with a null obj still returns a new UserTeam with its members at their
		// initial values.
		if (obj == null) {
			obj = new global::Log_ProtoBuf_Data.UserTeam();
			global::ProtoBuf.ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}
	/// <summary>
	/// Has the same layout as UserShipList: one length-delimited field-1 entry per team, then an
	/// optional field-1000 response.
	/// </summary>
	private static void Write (global::Log_ProtoBuf_Data.UserTeamList obj, global::ProtoBuf.ProtoWriter dest) {
		if ((((object) obj).GetType() != typeof(global::Log_ProtoBuf_Data.UserTeamList))) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.UserTeamList), obj.GetType());
		}
		System.Collections.Generic.List<global::Log_ProtoBuf_Data.UserTeam> teams = obj.teams;
		global::ProtoBuf.SubItemToken token;
		if (teams != null) {
			foreach (global::Log_ProtoBuf_Data.UserTeam team in teams) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				token = global::ProtoBuf.ProtoWriter.StartSubItem(team, dest);
				Write(team, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}

		global::Log_ProtoBuf_Data.Response response = obj.response;
		if (response == null) {
			return;
		}

		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1000, global::ProtoBuf.WireType.String, dest);
		token = global::ProtoBuf.ProtoWriter.StartSubItem(response, dest);
		Write(response, dest);
		global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
	}
	/// <summary>
	/// Decodes a UserTeamList. It follows the same lazy creation, list-append and merge rules as
	/// the UserShipList reader.
	/// </summary>
	private static global::Log_ProtoBuf_Data.UserTeamList Read (global::Log_ProtoBuf_Data.UserTeamList obj, global::ProtoBuf.ProtoReader source) {
		int field;
		while ((field = source.ReadFieldHeader()) > 0) {
			if (obj == null) {
				obj = new global::Log_ProtoBuf_Data.UserTeamList();
				global::ProtoBuf.ProtoReader.NoteObject(obj, source);
			}
			global::ProtoBuf.SubItemToken token;
			switch (field) {
				case 1: {
					System.Collections.Generic.List<global::Log_ProtoBuf_Data.UserTeam> teams = obj.teams;
					bool created = teams == null;
					if (created) {
						teams = new System.Collections.Generic.List<global::Log_ProtoBuf_Data.UserTeam>();
					}
					int fieldNumber = source.FieldNumber;
					do {
						token = global::ProtoBuf.ProtoReader.StartSubItem(source);
						// Every team is decoded into a fresh UserTeam through the UserTeam reader
						// above, so the teams stay separate objects.
						global::Log_ProtoBuf_Data.UserTeam team = Read((global::Log_ProtoBuf_Data.UserTeam) null, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token, source);
						teams.Add(team);
					} while (source.TryReadFieldHeader(fieldNumber));
					if (created) {
						obj.teams = teams;
					}
					break;
				}
				case 1000: {
					token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					// The response is merged into the existing one, which is only replaced when
					// Read returns a non-null instance.
					global::Log_ProtoBuf_Data.Response response = Read(obj.response, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					if (response != null) {
						obj.response = response;
					}
					break;
				}
				default:
					source.SkipField();
					break;
			}
		}
		if (obj == null) {
			obj = new global::Log_ProtoBuf_Data.UserTeamList();
			global::ProtoBuf.ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}
}
