/*
 * Hand-written protobuf-net serialization for a family of message types, with one static Write and
 * one static Read overload per type, chosen by the argument's static type. Each Write emits only
 * non-default members as numbered fields. Each wrapper type nests its Response as a
 * length-prefixed sub-message under field 1000, calling the Response Write between StartSubItem
 * and EndSubItem. Each Read loops over field headers until the reader returns 0, creates its
 * target lazily, registers it with NoteObject, and merges into any instance passed in. The
 * Response overloads are the leaf that every other pair calls into.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

// The typemodel used for serialization
public sealed partial class Log_ProtoBuf_DataSerializer : TypeModel {
	/// <summary>
	/// Static and readonly, so one map is shared by every instance of the model, and its reference
	/// can be assigned only in a static initializer or static constructor.
	/// </summary>
	private static readonly Dictionary<Type, int> knownTypes;

	private static void Write(global::Log_ProtoBuf_Data.Response obj, ProtoWriter dest) {
		// The exact-type check makes any derived instance reach ThrowUnexpectedSubtype instead of
		// having its extra members dropped silently by this writer.
		if(obj.GetType() != typeof(global::Log_ProtoBuf_Data.Response)) ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.Response), obj.GetType());
		{
			var tmp = obj.result;
			// A result of 0 is not written and costs no bytes. On read the field then keeps
			// whatever the target already holds, which is 0 for a freshly created object.
			if(tmp != default(int)) {
				// The header for field 1 with varint wire type is (1 << 3) | 0 = 0x08, followed by
				// the value; for example 150 encodes as 0x96 0x01.
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32(tmp, dest);
			}
		}

		{
			var tmp = obj.message;
			if(tmp != null) {
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				ProtoWriter.WriteString(tmp, dest);
			}
		}
	}

	/// <summary>
	/// Reads Response fields until ReadFieldHeader returns 0, which marks the end of the stream or
	/// of the enclosing sub-item. A passed-in obj is updated in place; otherwise an instance is
	/// created on the first field, or after the loop if there was none, so the result is never
	/// null.
	/// </summary>
	private static global::Log_ProtoBuf_Data.Response Read(global::Log_ProtoBuf_Data.Response obj, ProtoReader source) {
		int field;
		while((field = source.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1: {
					// Creation waits for the first field, and NoteObject registers the new
					// instance with the reader at that moment.
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Response(), source);
					// A repeated field 1 simply overwrites, so the last occurrence wins.
					obj.result = source.ReadInt32();
					break;
				}
				case 2: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Response(), source);
					{
						var tmp = source.ReadString();
						// Assigning only a non-null string keeps an existing message from being
						// cleared.
						if(tmp != null) obj.message = tmp;
					}
					break;
				}
				default: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Response(), source);
					// Unknown field numbers are skipped according to their wire type, so payloads
					// that carry extra fields still parse.
					source.SkipField();
					break;
				}
			}
		}
		// Covers an empty payload: zero fields still yield a new, registered Response rather than
		// null.
		if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Response(), source);
		return obj;
	}

	private static void Write(global::Log_ProtoBuf_Data.Result obj, ProtoWriter dest) {
		if(obj.GetType() != typeof(global::Log_ProtoBuf_Data.Result)) ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.Result), obj.GetType());
		{
			var tmp = obj.response;
			if(tmp != null) {
				// Field 1000 with wire type String (length-delimited) gives (1000 << 3) | 2 =
				// 8002, which as a varint takes two header bytes, 0xC2 0x3E.
				ProtoWriter.WriteFieldHeader(1000, WireType.String, dest);
				// StartSubItem and EndSubItem frame the nested write with its length prefix. The
				// token returned here must be handed back to EndSubItem after the nested Write
				// completes.
				var tok = ProtoWriter.StartSubItem(tmp, dest);
				Write(tmp, dest);
				ProtoWriter.EndSubItem(tok, dest);
			}
		}
	}

	private static global::Log_ProtoBuf_Data.Result Read(global::Log_ProtoBuf_Data.Result obj, ProtoReader source) {
		int field;
		while((field = source.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1000: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Result(), source);
					{
						// Passing the current response lets the nested Read merge into it. If
						// field 1000 arrives twice, the second occurrence updates the same
						// instance instead of replacing it.
						var tmp = obj.response;
						// StartSubItem confines the nested Read to the sub-message bytes, so its
						// ReadFieldHeader returns 0 at the sub-message end instead of consuming
						// outer fields. EndSubItem must run before the outer loop continues.
						var tok = ProtoReader.StartSubItem(source); { 
							var newVal = Read(tmp, source);
							ProtoReader.EndSubItem(tok, source);
							if(newVal != null) obj.response = newVal;
						}
					}
					break;
				}
				default: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Result(), source);
					source.SkipField();
					break;
				}
			}
		}
		if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Result(), source);
		return obj;
	}

	/// <summary>
	/// Writes the int under field 1 and the shared Response under field 1000, in ascending field
	/// order.
	/// </summary>
	private static void Write(global::Log_ProtoBuf_Data.Int32Value obj, ProtoWriter dest) {
		if(obj.GetType() != typeof(global::Log_ProtoBuf_Data.Int32Value)) ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.Int32Value), obj.GetType());
		{
			var tmp = obj.value;
			if(tmp != default(int)) {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32(tmp, dest);
			}
		}

		{
			var tmp = obj.response;
			if(tmp != null) {
				ProtoWriter.WriteFieldHeader(1000, WireType.String, dest);
				var tok = ProtoWriter.StartSubItem(tmp, dest);
				Write(tmp, dest);
				ProtoWriter.EndSubItem(tok, dest);
			}
		}
	}

	/// <summary>
	/// Same merge-and-lazy-create pattern as the Response reader, with field 1 feeding value and
	/// field 1000 feeding the nested Response.
	/// </summary>
	private static global::Log_ProtoBuf_Data.Int32Value Read(global::Log_ProtoBuf_Data.Int32Value obj, ProtoReader source) {
		int field;
		while((field = source.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Int32Value(), source);
					obj.value = source.ReadInt32();
					break;
				}
				case 1000: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Int32Value(), source);
					{
						var tmp = obj.response;
						var tok = ProtoReader.StartSubItem(source); { 
							var newVal = Read(tmp, source);
							ProtoReader.EndSubItem(tok, source);
							if(newVal != null) obj.response = newVal;
						}
					}
					break;
				}
				default: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Int32Value(), source);
					source.SkipField();
					break;
				}
			}
		}
		if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Int32Value(), source);
		return obj;
	}

	/// <summary>
	/// Same layout as Int32Value, but value goes out as a 64-bit varint, so numbers beyond int
	/// range, such as 5000000000, round-trip.
	/// </summary>
	private static void Write(global::Log_ProtoBuf_Data.Int64Value obj, ProtoWriter dest) {
		if(obj.GetType() != typeof(global::Log_ProtoBuf_Data.Int64Value)) ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.Int64Value), obj.GetType());
		{
			var tmp = obj.value;
			if(tmp != default(long)) {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt64(tmp, dest);
			}
		}

		{
			var tmp = obj.response;
			if(tmp != null) {
				ProtoWriter.WriteFieldHeader(1000, WireType.String, dest);
				var tok = ProtoWriter.StartSubItem(tmp, dest);
				Write(tmp, dest);
				ProtoWriter.EndSubItem(tok, dest);
			}
		}
	}

	private static global::Log_ProtoBuf_Data.Int64Value Read(global::Log_ProtoBuf_Data.Int64Value obj, ProtoReader source) {
		int field;
		while((field = source.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Int64Value(), source);
					// ReadInt64 pairs with the WriteInt64 in the writer; reading this field as
					// Int32 would not accept values outside int range.
					obj.value = source.ReadInt64();
					break;
				}
				case 1000: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Int64Value(), source);
					{
						var tmp = obj.response;
						var tok = ProtoReader.StartSubItem(source); { 
							var newVal = Read(tmp, source);
							ProtoReader.EndSubItem(tok, source);
							if(newVal != null) obj.response = newVal;
						}
					}
					break;
				}
				default: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Int64Value(), source);
					source.SkipField();
					break;
				}
			}
		}
		if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.Int64Value(), source);
		return obj;
	}

	/// <summary>
	/// Writes value as a length-delimited string under field 1, then the Response under 1000.
	/// </summary>
	private static void Write(global::Log_ProtoBuf_Data.StringValue obj, ProtoWriter dest) {
		if(obj.GetType() != typeof(global::Log_ProtoBuf_Data.StringValue)) ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.StringValue), obj.GetType());
		{
			var tmp = obj.value;
			if(tmp != null) {
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				ProtoWriter.WriteString(tmp, dest);
			}
		}

		{
			var tmp = obj.response;
			if(tmp != null) {
				ProtoWriter.WriteFieldHeader(1000, WireType.String, dest);
				var tok = ProtoWriter.StartSubItem(tmp, dest);
				Write(tmp, dest);
				ProtoWriter.EndSubItem(tok, dest);
			}
		}
	}

	private static global::Log_ProtoBuf_Data.StringValue Read(global::Log_ProtoBuf_Data.StringValue obj, ProtoReader source) {
		int field;
		while((field = source.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.StringValue(), source);
					{
						var tmp = source.ReadString();
						// Only a non-null string replaces value, matching the writer, which omits
						// null.
						if(tmp != null) obj.value = tmp;
					}
					break;
				}
				case 1000: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.StringValue(), source);
					{
						var tmp = obj.response;
						var tok = ProtoReader.StartSubItem(source); { 
							var newVal = Read(tmp, source);
							ProtoReader.EndSubItem(tok, source);
							if(newVal != null) obj.response = newVal;
						}
					}
					break;
				}
				default: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.StringValue(), source);
					source.SkipField();
					break;
				}
			}
		}
		if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.StringValue(), source);
		return obj;
	}

	/// <summary>
	/// Writes true as header 0x08 followed by 0x01. False is omitted, so it reads back as whatever
	/// the target held.
	/// </summary>
	private static void Write(global::Log_ProtoBuf_Data.BoolValue obj, ProtoWriter dest) {
		if(obj.GetType() != typeof(global::Log_ProtoBuf_Data.BoolValue)) ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.BoolValue), obj.GetType());
		{
			var tmp = obj.value;
			if(tmp != default(bool)) {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(tmp, dest);
			}
		}

		{
			var tmp = obj.response;
			if(tmp != null) {
				ProtoWriter.WriteFieldHeader(1000, WireType.String, dest);
				var tok = ProtoWriter.StartSubItem(tmp, dest);
				Write(tmp, dest);
				ProtoWriter.EndSubItem(tok, dest);
			}
		}
	}

	private static global::Log_ProtoBuf_Data.BoolValue Read(global::Log_ProtoBuf_Data.BoolValue obj, ProtoReader source) {
		int field;
		while((field = source.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.BoolValue(), source);
					// The BoolValue reader uses the same merge pattern; the boolean is taken from
					// a varint field 1.
					obj.value = source.ReadBoolean();
					break;
				}
				case 1000: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.BoolValue(), source);
					{
						var tmp = obj.response;
						var tok = ProtoReader.StartSubItem(source); { 
							var newVal = Read(tmp, source);
							ProtoReader.EndSubItem(tok, source);
							if(newVal != null) obj.response = newVal;
						}
					}
					break;
				}
				default: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.BoolValue(), source);
					source.SkipField();
					break;
				}
			}
		}
		if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.BoolValue(), source);
		return obj;
	}

	/// <summary>
	/// Writes values packed: one field-1 header with wire type String, then every int as a bare
	/// varint inside a single length prefix.
	/// </summary>
	private static void Write(global::Log_ProtoBuf_Data.IntegerList obj, ProtoWriter dest) {
		if(obj.GetType() != typeof(global::Log_ProtoBuf_Data.IntegerList)) ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.IntegerList), obj.GetType());
		{
			var tmp = obj.values;
			if(tmp != null) {
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				var tok = ProtoWriter.StartSubItem(tmp, dest);
				// SetPackedField makes the writer suppress headers for field 1 inside this
				// sub-item, so each WriteFieldHeader in the loop emits only the value. For
				// example, [3, 300] becomes 0x0A 0x03 0x03 0xAC 0x02.
				ProtoWriter.SetPackedField(1, dest);
				// An empty but non-null list still writes 0x0A 0x00, which reads back as an empty
				// list rather than null.
				foreach (int tmpa in tmp)
				{ ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(tmpa, dest); }
				ProtoWriter.EndSubItem(tok, dest);
			}
		}

		{
			var tmp = obj.response;
			if(tmp != null) {
				ProtoWriter.WriteFieldHeader(1000, WireType.String, dest);
				var tok = ProtoWriter.StartSubItem(tmp, dest);
				Write(tmp, dest);
				ProtoWriter.EndSubItem(tok, dest);
			}
		}
	}

	private static global::Log_ProtoBuf_Data.IntegerList Read(global::Log_ProtoBuf_Data.IntegerList obj, ProtoReader source) {
		int field;
		while((field = source.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.IntegerList(), source);
					{
						var tmp = obj.values;
						// Incoming values are appended to any existing list; an existing [1] plus
						// incoming [2, 3] gives [1, 2, 3].
						var newVal = tmp ?? new List<int>();
						// Both encodings are accepted: wire type String means a packed block, and
						// any other wire type means one value per header.
						if(source.WireType == WireType.String)
						{
							var listTok = ProtoReader.StartSubItem(source);
							// HasSubValue stays true while bytes remain in the packed block, and
							// each iteration consumes one varint.
							while (ProtoReader.HasSubValue(WireType.Variant, source)) { newVal.Add(source.ReadInt32()); }
							ProtoReader.EndSubItem(listTok, source);
						}
						else
						{
							int oldField = field;
							// Unpacked form: the first value's header has already been read.
							// TryReadFieldHeader consumes the next header only if it is field 1
							// again, so 0x08 0x03 0x08 0xAC 0x02 is read in one pass, and any
							// other field is left for the outer loop.
							do { newVal.Add(source.ReadInt32()); }
							while(source.TryReadFieldHeader(oldField));
						}
						// The list is assigned only when a new one was created; otherwise the
						// values were appended to the caller's list in place.
						if(!ReferenceEquals(newVal, tmp)) obj.values = newVal;
					}
					break;
				}
				case 1000: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.IntegerList(), source);
					{
						var tmp = obj.response;
						var tok = ProtoReader.StartSubItem(source); { 
							var newVal = Read(tmp, source);
							ProtoReader.EndSubItem(tok, source);
							if(newVal != null) obj.response = newVal;
						}
					}
					break;
				}
				default: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.IntegerList(), source);
					source.SkipField();
					break;
				}
			}
		}
		if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.IntegerList(), source);
		return obj;
	}

	/// <summary>
	/// Writes fields 1 to 9, each only when it differs from its default, then the Response under
	/// 1000.
	/// </summary>
	private static void Write(global::Log_ProtoBuf_Data.User obj, ProtoWriter dest) {
		if(obj.GetType() != typeof(global::Log_ProtoBuf_Data.User)) ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.User), obj.GetType());
		{
			var tmp = obj.id;
			if(tmp != default(int)) {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32(tmp, dest);
			}
		}

		{
			var tmp = obj.nickName;
			if(tmp != null) {
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				ProtoWriter.WriteString(tmp, dest);
			}
		}

		{
			var tmp = obj.symbolBgId;
			if(tmp != default(int)) {
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
				ProtoWriter.WriteInt32(tmp, dest);
			}
		}

		{
			var tmp = obj.symbolFgId;
			if(tmp != default(int)) {
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
				ProtoWriter.WriteInt32(tmp, dest);
			}
		}

		{
			var tmp = obj.lastVersion;
			if(tmp != null) {
				ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
				ProtoWriter.WriteString(tmp, dest);
			}
		}

		{
			var tmp = obj.btPkg;
			if(tmp != null) {
				// btPkg is repeated and not packed: each string gets its own field-6 header. An
				// empty list writes nothing, so on read it cannot be told apart from a null one.
				foreach (var tmpb in tmp) {
					ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
					ProtoWriter.WriteString(tmpb, dest);
				}
			}
		}

		{
			var tmp = obj.isTutorialCompleted;
			if(tmp != default(bool)) {
				ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(tmp, dest);
			}
		}

		{
			var tmp = obj.wheels;
			if(tmp != default(int)) {
				ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
				ProtoWriter.WriteInt32(tmp, dest);
			}
		}

		{
			var tmp = obj.vipLimit;
			// vipLimit is a long written with WriteInt64, matching ReadInt64 in the User reader.
			if(tmp != default(long)) {
				ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
				ProtoWriter.WriteInt64(tmp, dest);
			}
		}

		{
			var tmp = obj.response;
			if(tmp != null) {
				ProtoWriter.WriteFieldHeader(1000, WireType.String, dest);
				var tok = ProtoWriter.StartSubItem(tmp, dest);
				Write(tmp, dest);
				ProtoWriter.EndSubItem(tok, dest);
			}
		}
	}

	/// <summary>
	/// Rebuilds a User field by field with the same lazy creation and merge rules; scalar fields
	/// overwrite, and the field-6 list appends.
	/// </summary>
	private static global::Log_ProtoBuf_Data.User Read(global::Log_ProtoBuf_Data.User obj, ProtoReader source) {
		int field;
		while((field = source.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.User(), source);
					obj.id = source.ReadInt32();
					break;
				}
				case 2: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.User(), source);
					{
						var tmp = source.ReadString();
						if(tmp != null) obj.nickName = tmp;
					}
					break;
				}
				case 3: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.User(), source);
					obj.symbolBgId = source.ReadInt32();
					break;
				}
				case 4: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.User(), source);
					obj.symbolFgId = source.ReadInt32();
					break;
				}
				case 5: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.User(), source);
					{
						var tmp = source.ReadString();
						if(tmp != null) obj.lastVersion = tmp;
					}
					break;
				}
				case 6: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.User(), source);
					{
						var tmp = obj.btPkg;
						var newVal = tmp ?? new List<string>();
						int oldField = field;
						// TryReadFieldHeader(6) gathers a run of adjacent entries in one pass. A
						// field-6 entry after another field reaches this case again and appends to
						// the same list.
						do { newVal.Add(source.ReadString()); }
						while(source.TryReadFieldHeader(oldField));
						if(!ReferenceEquals(newVal, tmp)) obj.btPkg = newVal;
					}
					break;
				}
				case 7: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.User(), source);
					obj.isTutorialCompleted = source.ReadBoolean();
					break;
				}
				case 8: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.User(), source);
					obj.wheels = source.ReadInt32();
					break;
				}
				case 9: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.User(), source);
					obj.vipLimit = source.ReadInt64();
					break;
				}
				case 1000: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.User(), source);
					{
						var tmp = obj.response;
						var tok = ProtoReader.StartSubItem(source); { 
							// The nested Response is merged exactly as in the other readers,
							// confined to its sub-item.
							var newVal = Read(tmp, source);
							ProtoReader.EndSubItem(tok, source);
							if(newVal != null) obj.response = newVal;
						}
					}
					break;
				}
				default: {
					if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.User(), source);
					source.SkipField();
					break;
				}
			}
		}
		if(obj == null) ProtoReader.NoteObject(obj = new global::Log_ProtoBuf_Data.User(), source);
		return obj;
	}

	/// <summary>
	/// Writes up to eleven strings in fields 1 to 11, each only when non-null, then the Response
	/// under field 1000.
	/// </summary>
	private static void Write(global::Log_ProtoBuf_Data.UserLogin obj, ProtoWriter dest) {
		if(obj.GetType() != typeof(global::Log_ProtoBuf_Data.UserLogin)) ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.UserLogin), obj.GetType());
		{
			var tmp = obj.account;
			if(tmp != null) {
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				ProtoWriter.WriteString(tmp, dest);
			}
		}

		{
			var tmp = obj.password;
			if(tmp != null) {
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				ProtoWriter.WriteString(tmp, dest);
			}
		}

		{
			var tmp = obj.googleId;
			if(tmp != null) {
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				ProtoWriter.WriteString(tmp, dest);
			}
		}

		{
			var tmp = obj.googleToken;
			if(tmp != null) {
				ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
				ProtoWriter.WriteString(tmp, dest);
			}
		}

		{
			var tmp = obj.gcmRegistrationId;
			if(tmp != null) {
				ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
				ProtoWriter.WriteString(tmp, dest);
			}
		}

		{
			var tmp = obj.facebookId;
			if(tmp != null) {
				ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
				ProtoWriter.WriteString(tmp, dest);
			}
		}

		{
			var tmp = obj.facebookToken;
			if(tmp != null) {
				ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
				ProtoWriter.WriteString(tmp, dest);
			}
		}

		{
			var tmp = obj.advertiseId;
			if(tmp != null) {
				ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
				ProtoWriter.WriteString(tmp, dest);
			}
		}

		{
			var tmp = obj.apnsToken;
			if(tmp != null) {
				ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
				ProtoWriter.WriteString(tmp, dest);
			}
		}

		{
			var tmp = obj.appleId;
			if(tmp != null) {
				ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
				ProtoWriter.WriteString(tmp, dest);
			}
		}

		{
			var tmp = obj.googleAdvertiseId;
			if(tmp != null) {
				ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
				ProtoWriter.WriteString(tmp, dest);
			}
		}

		{
			var tmp = obj.response;
			if(tmp != null) {
				ProtoWriter.WriteFieldHeader(1000, WireType.String, dest);
				// Same sub-item framing as the other writers: the token from StartSubItem goes
				// back to EndSubItem after the Response has been written.
				var tok = ProtoWriter.StartSubItem(tmp, dest);
				Write(tmp, dest);
				ProtoWriter.EndSubItem(tok, dest);
			}
		}
	}
}
