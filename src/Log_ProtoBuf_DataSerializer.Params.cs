public sealed partial class Log_ProtoBuf_DataSerializer : global::ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Builds or fills a ModifyTeamHeroes from the reader's current message. Fields are read in
	/// whatever order they arrive until ReadFieldHeader returns 0, which marks the end of the
	/// message or the current sub-item. The instance is created only when first needed. A caller
	/// can pass an existing object, and the incoming fields are merged into it: scalars are
	/// overwritten, and list items are appended.
	/// </summary>
	private static global::Log_ProtoBuf_Data.ModifyTeamHeroes Read(global::Log_ProtoBuf_Data.ModifyTeamHeroes obj, global::ProtoBuf.ProtoReader reader) {
		int num;
		// Each pass consumes one field header, then handles its payload. A field number that
		// appears twice is handled twice, so for teamId the last value read wins.
		while ((num = reader.ReadFieldHeader()) > 0) {
			int num2;
			switch (num) {
				case 1: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.ModifyTeamHeroes _obj;
						// The new instance is registered with the reader through NoteObject before
						// any field is assigned. Every case repeats this same lazy creation, so
						// the object exists no matter which field comes first.
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.ModifyTeamHeroes(), reader);
						obj = _obj;
					}
					// ReadInt32 decodes the payload of the header just read. If the stream has
					// teamId twice, for example 3 and then 9, obj.teamId ends as 9.
					num2 = reader.ReadInt32();
					obj.teamId = num2;
					continue;
				}
				case 2: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.ModifyTeamHeroes _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.ModifyTeamHeroes(), reader);
						obj = _obj;
					}
					System.Collections.Generic.List<int> heroIds_;
					// heroIds_2 keeps the list reference as it was on entry. The check further
					// down can then tell whether a new list was created here and must be stored
					// back.
					global::System.Collections.Generic.List<int> heroIds_2 = heroIds_ = obj.heroIds;
					// An existing list is reused and not cleared. Values from the stream are
					// appended to whatever it already holds, so reading into a pre-filled object
					// merges the two.
					if (heroIds_ == null) {
						heroIds_ = new global::System.Collections.Generic.List<int>();
					}
					// Any wire type other than String means the unpacked form, where every element
					// carries its own field-2 header. The first value's header has already been
					// consumed. TryReadFieldHeader consumes the next header only if it is field 2
					// again, so three back-to-back elements are all added in this one pass.
					if (reader.WireType != global::ProtoBuf.WireType.String) {
						num2 = reader.FieldNumber;
						do {
							// If another field sits between two heroIds elements, the loop stops
							// there. The later elements arrive in a later pass of the outer loop
							// and are appended to the same list.
							heroIds_.Add(reader.ReadInt32());
						} while (reader.TryReadFieldHeader(num2));
					} else {
						// A String wire type means the packed form: one length-delimited block of
						// varints. StartSubItem limits reading to that block, and the token it
						// returns must be handed to EndSubItem to leave the block.
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// HasSubValue returns true while the packed block still has bytes left. A
						// zero-length block adds nothing and leaves the list empty.
						while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) {
							heroIds_.Add(reader.ReadInt32());
						}
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					}
					// The list is written back to obj only when one was created above. An existing
					// list was filled in place, so assigning it again is not needed.
					if((object)heroIds_2 != (object)(heroIds_)) {
						obj.heroIds = heroIds_;
					}
					continue;
				}
				// Unknown field numbers are skipped instead of rejected. A message that carries
				// fields this reader does not know still loads its known fields.
				default: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.ModifyTeamHeroes _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.ModifyTeamHeroes(), reader);
						obj = _obj;
					}
					reader.SkipField();
					continue;
				}
			}
		}
		// This covers an empty message, or one with no fields at all. A caller that passed null
		// still gets a fresh default instance, never null.
		if (obj == null) {
			global::Log_ProtoBuf_Data.ModifyTeamHeroes _obj;
			global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.ModifyTeamHeroes(), reader);
			obj = _obj;
		}
		return obj;
	}
	/// <summary>
	/// Writes a ModifyTeamShip as fields 1 (teamId), 2 (shipId) and 1000 (response). A field that
	/// holds its default value is left out, so an all-default object writes zero bytes. Reading
	/// such output back leaves those fields at whatever the target already holds.
	/// </summary>
	private static void Write(global::Log_ProtoBuf_Data.ModifyTeamShip obj, global::ProtoBuf.ProtoWriter writer) {
		// Only the exact type is accepted. A subclass instance is rejected, because this method
		// knows only this type's fields and would silently drop any fields the subclass adds.
		if((object)obj.GetType() != typeof(global::Log_ProtoBuf_Data.ModifyTeamShip)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.ModifyTeamShip), obj.GetType());
		}
		int num = default(int);
		int num2 = default(int);
		global::Log_ProtoBuf_Data.Response obj2 = default(global::Log_ProtoBuf_Data.Response);
		num = obj.teamId;
		// Zero is skipped, but a negative teamId is still written. As a plain int32 varint, a
		// negative value takes ten bytes on the wire.
		if(num != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		num2 = obj.shipId;
		if(num2 != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
		}
		obj2 = obj.response;
		// A null response ends the method here. This is the same as skipping the field, because
		// response is the last field written.
		if((object)obj2 == default(global::Log_ProtoBuf_Data.Response)) {
			return;
		}
		// The nested Response goes out as a length-delimited field 1000. Its header is written
		// first, then StartSubItem, then the body, then EndSubItem, and the token must pair the
		// last two so the block's length is recorded.
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1000, global::ProtoBuf.WireType.String, writer);
		global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(obj2, writer);
		// This calls the Write overload whose parameter type is Response, which is chosen at
		// compile time by obj2's static type.
		Write(obj2, writer);
		global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
	}
	/// <summary>
	/// Reads a ModifyTeamShip in the same loop-and-switch form as the other readers here. Field
	/// 1000 holds a nested Response, which is read inside its own length-delimited block. As with
	/// the other readers, a null obj leads to a new instance, and unknown fields are skipped.
	/// </summary>
	private static global::Log_ProtoBuf_Data.ModifyTeamShip Read(global::Log_ProtoBuf_Data.ModifyTeamShip obj, global::ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			int num2;
			switch (num) {
				case 1: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.ModifyTeamShip _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.ModifyTeamShip(), reader);
						obj = _obj;
					}
					num2 = reader.ReadInt32();
					obj.teamId = num2;
					continue;
				}
				case 2: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.ModifyTeamShip _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.ModifyTeamShip(), reader);
						obj = _obj;
					}
					num2 = reader.ReadInt32();
					obj.shipId = num2;
					continue;
				}
				case 1000: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.ModifyTeamShip _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.ModifyTeamShip(), reader);
						obj = _obj;
					}
					// The current response, which may be null, is passed as the target. A Response
					// already present on obj is filled in place rather than replaced by a new one.
					global::Log_ProtoBuf_Data.Response field = obj.response;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// The nested Read stops at the end of the sub-item, because StartSubItem
					// bounds the reader. It cannot consume fields that belong to the outer
					// ModifyTeamShip.
					global::Log_ProtoBuf_Data.Response response_ = Read(field, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					// The result is stored only when the nested read returns an object.
					if((object)response_ != null) {
						obj.response = response_;
					}
					continue;
				}
				default: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.ModifyTeamShip _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.ModifyTeamShip(), reader);
						obj = _obj;
					}
					reader.SkipField();
					continue;
				}
			}
		}
		if (obj == null) {
			global::Log_ProtoBuf_Data.ModifyTeamShip _obj;
			global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.ModifyTeamShip(), reader);
			obj = _obj;
		}
		return obj;
	}
	/// <summary>
	/// Writes teamId as field 1 and name as field 2. The int is left out when it is 0, but the
	/// string is left out only when it is null. Any non-null name, including an empty one, is
	/// written with a header and a length prefix.
	/// </summary>
	private static void Write(global::Log_ProtoBuf_Data.ModifyTeamName obj, global::ProtoBuf.ProtoWriter writer) {
		if((object)obj.GetType() != typeof(global::Log_ProtoBuf_Data.ModifyTeamName)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.ModifyTeamName), obj.GetType());
		}
		int num = default(int);
		string str = default(string);
		num = obj.teamId;
		if(num != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		str = obj.name;
		// Returning here on a null name works only because name is the last field this method
		// writes.
		if((object)str == null) {
			return;
		}
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
		global::ProtoBuf.ProtoWriter.WriteString(str, writer);
	}
	/// <summary>
	/// Reads a ModifyTeamName. A repeated field 1 or 2 overwrites the earlier value. The result is
	/// never null, even for an empty message.
	/// </summary>
	private static global::Log_ProtoBuf_Data.ModifyTeamName Read(global::Log_ProtoBuf_Data.ModifyTeamName obj, global::ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			switch (num) {
				case 1: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.ModifyTeamName _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.ModifyTeamName(), reader);
						obj = _obj;
					}
					int num2 = reader.ReadInt32();
					obj.teamId = num2;
					continue;
				}
				case 2: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.ModifyTeamName _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.ModifyTeamName(), reader);
						obj = _obj;
					}
					string name = reader.ReadString();
					// The name is assigned only when ReadString returns a non-null value.
					if((object)name != null) {
						obj.name = name;
					}
					continue;
				}
				default: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.ModifyTeamName _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.ModifyTeamName(), reader);
						obj = _obj;
					}
					reader.SkipField();
					continue;
				}
			}
		}
		if (obj == null) {
			global::Log_ProtoBuf_Data.ModifyTeamName _obj;
			global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.ModifyTeamName(), reader);
			obj = _obj;
		}
		return obj;
	}
	/// <summary>
	/// Writes RecruitParam's two int fields, type as field 1 and recruitType as field 2, each as a
	/// varint and only when non-zero. For example, type = 2 and recruitType = 0 produce just field
	/// 1 with the value 2.
	/// </summary>
	private static void Write(global::Log_ProtoBuf_Data.RecruitParam obj, global::ProtoBuf.ProtoWriter writer) {
		if((object)obj.GetType() != typeof(global::Log_ProtoBuf_Data.RecruitParam)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.RecruitParam), obj.GetType());
		}
		int num = default(int);
		int num2 = default(int);
		num = obj.type;
		if(num != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		num2 = obj.recruitType;
		if(num2 != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
		}
	}
	/// <summary>
	/// Reads a RecruitParam. Field 1 maps to type and field 2 to recruitType, and any other field
	/// number is skipped. A field that is absent from the stream keeps the target's existing value,
	/// which is 0 on a freshly created instance.
	/// </summary>
	private static global::Log_ProtoBuf_Data.RecruitParam Read(global::Log_ProtoBuf_Data.RecruitParam obj, global::ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			int num2;
			switch (num) {
				case 1: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.RecruitParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.RecruitParam(), reader);
						obj = _obj;
					}
					num2 = reader.ReadInt32();
					obj.type = num2;
					continue;
				}
				case 2: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.RecruitParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.RecruitParam(), reader);
						obj = _obj;
					}
					num2 = reader.ReadInt32();
					obj.recruitType = num2;
					continue;
				}
				default: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.RecruitParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.RecruitParam(), reader);
						obj = _obj;
					}
					reader.SkipField();
					continue;
				}
			}
		}
		if (obj == null) {
			global::Log_ProtoBuf_Data.RecruitParam _obj;
			global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.RecruitParam(), reader);
			obj = _obj;
		}
		return obj;
	}
	/// <summary>
	/// Writes TrainingParam as three varint fields in fixed order: heroId as 1, itemId as 2 and
	/// itemCnt as 3. A field equal to 0 is left out.
	/// </summary>
	private static void Write(global::Log_ProtoBuf_Data.TrainingParam obj, global::ProtoBuf.ProtoWriter writer) {
		if((object)obj.GetType() != typeof(global::Log_ProtoBuf_Data.TrainingParam)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.TrainingParam), obj.GetType());
		}
		int num = default(int);
		int num2 = default(int);
		int num3 = default(int);
		num = obj.heroId;
		if(num != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		num2 = obj.itemId;
		if(num2 != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
		}
		num3 = obj.itemCnt;
		// An itemCnt of 0 leaves no trace in the output, so on reading it cannot be told apart
		// from an itemCnt that was never set.
		if(num3 != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num3, writer);
		}
	}
	/// <summary>
	/// Reads a TrainingParam. Field numbers 1 to 3 map to heroId, itemId and itemCnt, and fields
	/// may arrive in any order. Unknown numbers are skipped, and an empty message yields a default
	/// instance.
	/// </summary>
	private static global::Log_ProtoBuf_Data.TrainingParam Read(global::Log_ProtoBuf_Data.TrainingParam obj, global::ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			int num2;
			switch (num) {
				case 1: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.TrainingParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.TrainingParam(), reader);
						obj = _obj;
					}
					num2 = reader.ReadInt32();
					obj.heroId = num2;
					continue;
				}
				case 2: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.TrainingParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.TrainingParam(), reader);
						obj = _obj;
					}
					num2 = reader.ReadInt32();
					obj.itemId = num2;
					continue;
				}
				case 3: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.TrainingParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.TrainingParam(), reader);
						obj = _obj;
					}
					num2 = reader.ReadInt32();
					obj.itemCnt = num2;
					continue;
				}
				default: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.TrainingParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.TrainingParam(), reader);
						obj = _obj;
					}
					reader.SkipField();
					continue;
				}
			}
		}
		if (obj == null) {
			global::Log_ProtoBuf_Data.TrainingParam _obj;
			global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.TrainingParam(), reader);
			obj = _obj;
		}
		return obj;
	}
	/// <summary>
	/// Writes HeroSupplyParam's four ints, Id, attr, level and skill, as fields 1 to 4. Each one is
	/// written only when non-zero, and the order of output matches the field numbers.
	/// </summary>
	private static void Write(global::Log_ProtoBuf_Data.HeroSupplyParam obj, global::ProtoBuf.ProtoWriter writer) {
		if((object)obj.GetType() != typeof(global::Log_ProtoBuf_Data.HeroSupplyParam)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.HeroSupplyParam), obj.GetType());
		}
		int num = default(int);
		int num2 = default(int);
		int num3 = default(int);
		int num4 = default(int);
		num = obj.Id;
		if(num != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		num2 = obj.attr;
		if(num2 != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
		}
		num3 = obj.level;
		if(num3 != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num3, writer);
		}
		num4 = obj.skill;
		if(num4 != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num4, writer);
		}
	}
	/// <summary>
	/// Reads a HeroSupplyParam. Fields 1 to 4 fill Id, attr, level and skill, and if the same field
	/// appears more than once, the last value wins. Unknown fields are skipped.
	/// </summary>
	private static global::Log_ProtoBuf_Data.HeroSupplyParam Read(global::Log_ProtoBuf_Data.HeroSupplyParam obj, global::ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			int num2;
			switch (num) {
				case 1: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.HeroSupplyParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.HeroSupplyParam(), reader);
						obj = _obj;
					}
					num2 = reader.ReadInt32();
					obj.Id = num2;
					continue;
				}
				case 2: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.HeroSupplyParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.HeroSupplyParam(), reader);
						obj = _obj;
					}
					num2 = reader.ReadInt32();
					obj.attr = num2;
					continue;
				}
				case 3: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.HeroSupplyParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.HeroSupplyParam(), reader);
						obj = _obj;
					}
					num2 = reader.ReadInt32();
					obj.level = num2;
					continue;
				}
				case 4: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.HeroSupplyParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.HeroSupplyParam(), reader);
						obj = _obj;
					}
					num2 = reader.ReadInt32();
					obj.skill = num2;
					continue;
				}
				default: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.HeroSupplyParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.HeroSupplyParam(), reader);
						obj = _obj;
					}
					reader.SkipField();
					continue;
				}
			}
		}
		if (obj == null) {
			global::Log_ProtoBuf_Data.HeroSupplyParam _obj;
			global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.HeroSupplyParam(), reader);
			obj = _obj;
		}
		return obj;
	}
	/// <summary>
	/// Writes ShipSupplyParam's nine int fields as field numbers 1 to 9 in order, starting with id
	/// and then the eight rank values. Zero values are left out. For example, id = 5 with every
	/// rank 0 writes only field 1.
	/// </summary>
	private static void Write(global::Log_ProtoBuf_Data.ShipSupplyParam obj, global::ProtoBuf.ProtoWriter writer) {
		if((object)obj.GetType() != typeof(global::Log_ProtoBuf_Data.ShipSupplyParam)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.ShipSupplyParam), obj.GetType());
		}
		int num = default(int);
		int num2 = default(int);
		int num3 = default(int);
		int num4 = default(int);
		int num5 = default(int);
		int num6 = default(int);
		int num7 = default(int);
		int num8 = default(int);
		int num9 = default(int);
		num = obj.id;
		if(num != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		num2 = obj.speedRank;
		if(num2 != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
		}
		num3 = obj.goldRank;
		if(num3 != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num3, writer);
		}
		num4 = obj.objRank;
		if(num4 != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num4, writer);
		}
		num5 = obj.tradeRank;
		if(num5 != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num5, writer);
		}
		num6 = obj.hpRank;
		if(num6 != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num6, writer);
		}
		num7 = obj.bpRank;
		if(num7 != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num7, writer);
		}
		num8 = obj.tpRank;
		if(num8 != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num8, writer);
		}
		num9 = obj.epRank;
		if(num9 != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num9, writer);
		}
	}
	/// <summary>
	/// Reads a ShipSupplyParam. Cases 1 to 9 map one-to-one onto the fields that Write emits. Any
	/// number above 9, or any other unknown number, goes to SkipField.
	/// </summary>
	private static global::Log_ProtoBuf_Data.ShipSupplyParam Read(global::Log_ProtoBuf_Data.ShipSupplyParam obj, global::ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			int num2;
			switch (num) {
				case 1: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.ShipSupplyParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.ShipSupplyParam(), reader);
						obj = _obj;
					}
					num2 = reader.ReadInt32();
					obj.id = num2;
					continue;
				}
				case 2: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.ShipSupplyParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.ShipSupplyParam(), reader);
						obj = _obj;
					}
					num2 = reader.ReadInt32();
					obj.speedRank = num2;
					continue;
				}
				case 3: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.ShipSupplyParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.ShipSupplyParam(), reader);
						obj = _obj;
					}
					num2 = reader.ReadInt32();
					obj.goldRank = num2;
					continue;
				}
				case 4: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.ShipSupplyParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.ShipSupplyParam(), reader);
						obj = _obj;
					}
					num2 = reader.ReadInt32();
					obj.objRank = num2;
					continue;
				}
				case 5: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.ShipSupplyParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.ShipSupplyParam(), reader);
						obj = _obj;
					}
					num2 = reader.ReadInt32();
					obj.tradeRank = num2;
					continue;
				}
				case 6: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.ShipSupplyParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.ShipSupplyParam(), reader);
						obj = _obj;
					}
					num2 = reader.ReadInt32();
					obj.hpRank = num2;
					continue;
				}
				case 7: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.ShipSupplyParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.ShipSupplyParam(), reader);
						obj = _obj;
					}
					num2 = reader.ReadInt32();
					obj.bpRank = num2;
					continue;
				}
				case 8: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.ShipSupplyParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.ShipSupplyParam(), reader);
						obj = _obj;
					}
					num2 = reader.ReadInt32();
					obj.tpRank = num2;
					continue;
				}
				case 9: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.ShipSupplyParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.ShipSupplyParam(), reader);
						obj = _obj;
					}
					num2 = reader.ReadInt32();
					obj.epRank = num2;
					continue;
				}
				default: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.ShipSupplyParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.ShipSupplyParam(), reader);
						obj = _obj;
					}
					reader.SkipField();
					continue;
				}
			}
		}
		if (obj == null) {
			global::Log_ProtoBuf_Data.ShipSupplyParam _obj;
			global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.ShipSupplyParam(), reader);
			obj = _obj;
		}
		return obj;
	}
	/// <summary>
	/// Writes VoteParam with voteId as field 1 and vote as field 2, each written only when
	/// non-zero. A vote of 0 is therefore absent from the output.
	/// </summary>
	private static void Write(global::Log_ProtoBuf_Data.VoteParam obj, global::ProtoBuf.ProtoWriter writer) {
		if((object)obj.GetType() != typeof(global::Log_ProtoBuf_Data.VoteParam)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.VoteParam), obj.GetType());
		}
		int num = default(int);
		int num2 = default(int);
		num = obj.voteId;
		if(num != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		num2 = obj.vote;
		if(num2 != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
		}
	}
	/// <summary>
	/// Reads a VoteParam. A missing field keeps the target's existing value, which is 0 on a newly
	/// created instance.
	/// </summary>
	private static global::Log_ProtoBuf_Data.VoteParam Read(global::Log_ProtoBuf_Data.VoteParam obj, global::ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			int num2;
			switch (num) {
				case 1: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.VoteParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.VoteParam(), reader);
						obj = _obj;
					}
					num2 = reader.ReadInt32();
					obj.voteId = num2;
					continue;
				}
				case 2: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.VoteParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.VoteParam(), reader);
						obj = _obj;
					}
					num2 = reader.ReadInt32();
					obj.vote = num2;
					continue;
				}
				default: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.VoteParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.VoteParam(), reader);
						obj = _obj;
					}
					reader.SkipField();
					continue;
				}
			}
		}
		if (obj == null) {
			global::Log_ProtoBuf_Data.VoteParam _obj;
			global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.VoteParam(), reader);
			obj = _obj;
		}
		return obj;
	}
	/// <summary>
	/// Writes GetWorldTimelineParam: timestamp as a 64-bit varint in field 1, count as field 2, and
	/// reverse as field 3. Each is written only when it differs from its default value.
	/// </summary>
	private static void Write(global::Log_ProtoBuf_Data.GetWorldTimelineParam obj, global::ProtoBuf.ProtoWriter writer) {
		if((object)obj.GetType() != typeof(global::Log_ProtoBuf_Data.GetWorldTimelineParam)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.GetWorldTimelineParam), obj.GetType());
		}
		long num = default(long);
		int num2 = default(int);
		bool flag = default(bool);
		num = obj.timestamp;
		if(num != default(long)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(num, writer);
		}
		num2 = obj.count;
		if(num2 != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
		}
		flag = obj.reverse;
		// A bool is written only when true. A false reverse produces no bytes at all, and a reader
		// ends up with false either way.
		if(flag != default(bool)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(flag, writer);
		}
	}
	/// <summary>
	/// Reads a GetWorldTimelineParam. Field 1 is read with ReadInt64, so the full long range of
	/// timestamp survives the round trip. Field 3 is read with ReadBoolean.
	/// </summary>
	private static global::Log_ProtoBuf_Data.GetWorldTimelineParam Read(global::Log_ProtoBuf_Data.GetWorldTimelineParam obj, global::ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			switch (num) {
				case 1: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.GetWorldTimelineParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.GetWorldTimelineParam(), reader);
						obj = _obj;
					}
					long num2 = reader.ReadInt64();
					obj.timestamp = num2;
					continue;
				}
				case 2: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.GetWorldTimelineParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.GetWorldTimelineParam(), reader);
						obj = _obj;
					}
					int num3 = reader.ReadInt32();
					obj.count = num3;
					continue;
				}
				case 3: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.GetWorldTimelineParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.GetWorldTimelineParam(), reader);
						obj = _obj;
					}
					bool reverse = reader.ReadBoolean();
					obj.reverse = reverse;
					continue;
				}
				default: {
					if (obj == null) {
						global::Log_ProtoBuf_Data.GetWorldTimelineParam _obj;
						global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.GetWorldTimelineParam(), reader);
						obj = _obj;
					}
					reader.SkipField();
					continue;
				}
			}
		}
		if (obj == null) {
			global::Log_ProtoBuf_Data.GetWorldTimelineParam _obj;
			global::ProtoBuf.ProtoReader.NoteObject(_obj=new global::Log_ProtoBuf_Data.GetWorldTimelineParam(), reader);
			obj = _obj;
		}
		return obj;
	}
	/// <summary>
	/// Writes SendWorldTimelineParam: type as field 1 when non-zero, memo as field 2 when non-null,
	/// and timelineEvent as a nested, length-delimited field 3.
	/// </summary>
	private static void Write(global::Log_ProtoBuf_Data.SendWorldTimelineParam obj, global::ProtoBuf.ProtoWriter writer) {
		if((object)obj.GetType() != typeof(global::Log_ProtoBuf_Data.SendWorldTimelineParam)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.SendWorldTimelineParam), obj.GetType());
		}
		int num = default(int);
		string str = default(string);
		global::Log_ProtoBuf_Data.TimelineEvent obj2 = default(global::Log_ProtoBuf_Data.TimelineEvent);
		num = obj.type;
		if(num != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		str = obj.memo;
		// Unlike the writers that return early, this one skips memo with an if-block. Later fields
		// still have to be written after it.
		if((object)str != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(str, writer);
		}
		obj2 = obj.timelineEvent;
		// A null timelineEvent ends the method. Because it is the last field, nothing after it is
		// lost.
		if((object)obj2 == default(global::Log_ProtoBuf_Data.TimelineEvent)) {
			return;
		}
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
		// The body of the nested TimelineEvent is written between StartSubItem and EndSubItem. The
		// paired token lets the writer fill in that body's length prefix.
		global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(obj2, writer);
		Write(obj2, writer);
		global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
	}
}
