/*
 * Converts PvP battle log objects to and from the protocol buffers wire format through Write and
 * Read overloads on the partial serializer class. Each Write first checks that the instance is
 * exactly its declared type. It then emits every non-default int as a varint field and every
 * non-null nested object as a length-delimited field framed by StartSubItem and EndSubItem,
 * passing the nested object to the matching Write overload. Each Read loops over field headers
 * until the reader reports the end of the current message, creates its target object only when
 * needed, merges nested messages into any object already present and skips unknown field numbers.
 * PvpData and PvpAction hold nested messages, while PvpAttack and PvpSkill carry repeated
 * PvpDamage entries whose enum kind maps to fixed wire values 0 to 3.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
using Log_ProtoBuf_Data;

    public sealed partial class Log_ProtoBuf_DataSerializer : global::ProtoBuf.Meta.TypeModel
    {


        /// <summary>
        /// Writes fields in ascending number order 1, 3, 4, 6, 7, 8 to 13, then 1000. Numbers 2 and
        /// 5 are never emitted. Zero ints and null references are left out entirely, so on the wire
        /// a zero and an absent field look the same.
        /// </summary>
        private static void Write(global::Log_ProtoBuf_Data.PvpData instance, global::ProtoBuf.ProtoWriter writer)
        {
            var typed = instance;
            // Only the exact type PvpData is accepted; for a derived object ThrowUnexpectedSubtype
            // throws before any field of this message is written. GetType on a null instance
            // throws NullReferenceException, so callers must pass a non-null object.
            if (typed.GetType() != typeof(global::Log_ProtoBuf_Data.PvpData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.PvpData), typed.GetType());
            int tmp1 = typed.challengerId;
            // The key for field 1 with wire type Variant is (1 << 3) | 0 = 8, a single byte. The
            // value is a varint, so a negative id such as -1 takes ten bytes, because int32
            // varints are sign-extended to 64 bits.
            if (tmp1 != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer); global::ProtoBuf.ProtoWriter.WriteInt32(tmp1, writer); }
            global::Log_ProtoBuf_Data.PvpTeam tmp3 = typed.challengerTeam;
            if(tmp3 != null)
            {
                // Nested messages use wire type String, meaning length-delimited. The header goes
                // first, then StartSubItem and EndSubItem together frame the body that the PvpTeam
                // overload writes with its length. The header, StartSubItem, Write and EndSubItem
                // calls must stay in this order and stay paired.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp3, writer);
                // Overload resolution picks the PvpTeam Write because tmp3 is statically typed
                // PvpTeam; the single name Write serves every message type in this class.
                Write(tmp3, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            int tmp4 = typed.opponentId;
            if (tmp4 != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer); global::ProtoBuf.ProtoWriter.WriteInt32(tmp4, writer); }
            global::Log_ProtoBuf_Data.PvpTeam tmp6 = typed.opponentTeam;
            if(tmp6 != null)
            {
                // The opponent team mirrors the challenger team at field 6, with the same framing
                // and the same null check.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp6, writer);
                Write(tmp6, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            global::Log_ProtoBuf_Data.PvpProgress tmp7 = typed.progress;
            if(tmp7 != null)
            {
                // The battle progress goes out as field 7 through the PvpProgress overload of
                // Write. It is left out when null.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp7, writer);
                Write(tmp7, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            int tmp8 = typed.winner;
            // A winner of 0 is omitted, so after reading, the target object keeps whatever winner
            // value it already had.
            if (tmp8 != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer); global::ProtoBuf.ProtoWriter.WriteInt32(tmp8, writer); }
            int tmp9 = typed.mvp;
            if (tmp9 != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer); global::ProtoBuf.ProtoWriter.WriteInt32(tmp9, writer); }
            int tmp10 = typed.winnerIncPoint;
            if (tmp10 != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer); global::ProtoBuf.ProtoWriter.WriteInt32(tmp10, writer); }
            int tmp11 = typed.loserDecPoint;
            if (tmp11 != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer); global::ProtoBuf.ProtoWriter.WriteInt32(tmp11, writer); }
            int tmp12 = typed.rewardGold;
            // Gold and honor rewards, like the point changes above, are written only when
            // non-zero; a negative value is still written, as a ten-byte varint.
            if (tmp12 != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer); global::ProtoBuf.ProtoWriter.WriteInt32(tmp12, writer); }
            int tmp13 = typed.rewardHonor;
            if (tmp13 != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer); global::ProtoBuf.ProtoWriter.WriteInt32(tmp13, writer); }
            global::Log_ProtoBuf_Data.Response tmp15 = typed.response;
            if(tmp15 != null)
            {
                // Field 1000 needs a two-byte key: (1000 << 3) | 2 = 8002, encoded as the varint
                // bytes 0xC2 0x3E. Fields 1 to 15 need only one byte.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1000, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp15, writer);
                Write(tmp15, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        /// <summary>
        /// Fills the instance if one is passed, otherwise builds a new PvpData. The result is never
        /// null, because an empty message still reaches the creation at the bottom. Fields may
        /// arrive in any order; a repeated field number overwrites scalars but merges nested
        /// messages.
        /// </summary>
        private static global::Log_ProtoBuf_Data.PvpData Read(global::Log_ProtoBuf_Data.PvpData instance, global::ProtoBuf.ProtoReader reader)
        {
            int num;
            // ReadFieldHeader yields 0 when the current message ends, which stops the loop. Inside
            // a nested read, that end is the length framed by StartSubItem, not the end of the
            // stream.
            while((num = reader.ReadFieldHeader()) > 0)
            {
                int field;
                global::ProtoBuf.SubItemToken tok;
                switch(num)
                {
                    case 1:
                        // Creation is done on demand in every case, so the object exists before
                        // its first field is stored. NoteObject registers it with the reader right
                        // away, before any nested read can run.
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpData newObj = new global::Log_ProtoBuf_Data.PvpData(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                    // ReadInt32 reads the varint and narrows it to int, so a ten-byte negative
                    // value written by WriteInt32, such as -1, comes back as the same number.
                    field = reader.ReadInt32();
                    instance.challengerId = field;
                        break;
                    case 3:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpData newObj = new global::Log_ProtoBuf_Data.PvpData(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                        // The current team, possibly null, is handed to Read. A second field 3 in
                        // the stream then merges into the team already read instead of replacing
                        // it.
                        global::Log_ProtoBuf_Data.PvpTeam tmp3 = instance.challengerTeam;
                        tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // StartSubItem limits the reader to the length prefix, so the PvpTeam Read
                        // sees end-of-message at the nested boundary. EndSubItem then returns the
                        // reader to the outer message.
                        global::Log_ProtoBuf_Data.PvpTeam hint3 = Read(tmp3, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                        // Only a non-null result is stored, so an existing team is never cleared
                        // here.
                        if(hint3 != null)
                        {
                            instance.challengerTeam = hint3;
                        }
                        break;
                    case 4:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpData newObj = new global::Log_ProtoBuf_Data.PvpData(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                    field = reader.ReadInt32();
                    instance.opponentId = field;
                        break;
                    case 6:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpData newObj = new global::Log_ProtoBuf_Data.PvpData(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                        // The opponent team is read with the same merge rule as the challenger
                        // team.
                        global::Log_ProtoBuf_Data.PvpTeam tmp6 = instance.opponentTeam;
                        tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::Log_ProtoBuf_Data.PvpTeam hint6 = Read(tmp6, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                        if(hint6 != null)
                        {
                            instance.opponentTeam = hint6;
                        }
                        break;
                    case 7:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpData newObj = new global::Log_ProtoBuf_Data.PvpData(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                        // Progress at field 7 follows the same pattern through the PvpProgress
                        // overload of Read.
                        global::Log_ProtoBuf_Data.PvpProgress tmp7 = instance.progress;
                        tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::Log_ProtoBuf_Data.PvpProgress hint7 = Read(tmp7, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                        if(hint7 != null)
                        {
                            instance.progress = hint7;
                        }
                        break;
                    case 8:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpData newObj = new global::Log_ProtoBuf_Data.PvpData(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                    field = reader.ReadInt32();
                    instance.winner = field;
                        break;
                    case 9:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpData newObj = new global::Log_ProtoBuf_Data.PvpData(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                    field = reader.ReadInt32();
                    instance.mvp = field;
                        break;
                    case 10:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpData newObj = new global::Log_ProtoBuf_Data.PvpData(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                    field = reader.ReadInt32();
                    instance.winnerIncPoint = field;
                        break;
                    case 11:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpData newObj = new global::Log_ProtoBuf_Data.PvpData(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                    field = reader.ReadInt32();
                    instance.loserDecPoint = field;
                        break;
                    case 12:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpData newObj = new global::Log_ProtoBuf_Data.PvpData(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                    field = reader.ReadInt32();
                    instance.rewardGold = field;
                        break;
                    case 13:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpData newObj = new global::Log_ProtoBuf_Data.PvpData(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                    field = reader.ReadInt32();
                    instance.rewardHonor = field;
                        break;
                    case 1000:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpData newObj = new global::Log_ProtoBuf_Data.PvpData(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                        // The response at field 1000 is read the same way, through the Response
                        // overload of Read, and merges into any response already set.
                        global::Log_ProtoBuf_Data.Response tmp15 = instance.response;
                        tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::Log_ProtoBuf_Data.Response hint15 = Read(tmp15, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                        if(hint15 != null)
                        {
                            instance.response = hint15;
                        }
                        break;
                    // Unknown numbers, including 2 and 5, which Write never emits, are skipped by
                    // SkipField according to their wire type, so a message with extra fields still
                    // loads. The object is still created first, so even a message with only
                    // unknown fields yields a PvpData.
                    default:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpData newObj = new global::Log_ProtoBuf_Data.PvpData(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                        reader.SkipField();
                        break;
                }
            }
            // Instance is still null here only when no field at all was read, for example for a
            // zero-length sub-item. The empty message then yields a fresh PvpData rather than
            // null.
            if(instance == null) { global::Log_ProtoBuf_Data.PvpData newObj = new global::Log_ProtoBuf_Data.PvpData(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
            return instance;
        }
        /// <summary>
        /// Writes the damage amount as field 1 and the damage kind as field 2, omitting each when
        /// it equals its type's default.
        /// </summary>
        private static void Write(global::Log_ProtoBuf_Data.PvpDamage instance, global::ProtoBuf.ProtoWriter writer)
        {
            var typed = instance;
            if (typed.GetType() != typeof(global::Log_ProtoBuf_Data.PvpDamage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.PvpDamage), typed.GetType());
            int tmp1 = typed.value;
            if (tmp1 != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer); global::ProtoBuf.ProtoWriter.WriteInt32(tmp1, writer); }
            global::Log_ProtoBuf_Data.PvpDamage.DamageType tmp2 = typed.type;
            // Each enum member is mapped to a fixed wire number instead of being cast, so the wire
            // values stay 0 to 3. A value outside the four named members, such as (DamageType)7,
            // reaches ThrowEnumException. A value equal to default(DamageType) is not written at
            // all, so on reading, the target keeps its existing type.
            if (tmp2 != default(global::Log_ProtoBuf_Data.PvpDamage.DamageType)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer); switch(tmp2) { case Log_ProtoBuf_Data.PvpDamage.DamageType.NORMAL: global::ProtoBuf.ProtoWriter.WriteInt32(((int)0), writer); break;
case Log_ProtoBuf_Data.PvpDamage.DamageType.CRITICAL: global::ProtoBuf.ProtoWriter.WriteInt32(((int)1), writer); break;
case Log_ProtoBuf_Data.PvpDamage.DamageType.DODGE: global::ProtoBuf.ProtoWriter.WriteInt32(((int)2), writer); break;
case Log_ProtoBuf_Data.PvpDamage.DamageType.HEAL: global::ProtoBuf.ProtoWriter.WriteInt32(((int)3), writer); break;
default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, tmp2); break;
             } }
        }
        /// <summary>
        /// Reads a single damage entry. The list readers in PvpAttack and PvpSkill call it with a
        /// null instance, so each entry becomes a new object.
        /// </summary>
        private static global::Log_ProtoBuf_Data.PvpDamage Read(global::Log_ProtoBuf_Data.PvpDamage instance, global::ProtoBuf.ProtoReader reader)
        {
            int num;
            while((num = reader.ReadFieldHeader()) > 0)
            {
                int field;
                switch(num)
                {
                    case 1:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpDamage newObj = new global::Log_ProtoBuf_Data.PvpDamage(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                    field = reader.ReadInt32();
                    instance.value = field;
                        break;
                    case 2:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpDamage newObj = new global::Log_ProtoBuf_Data.PvpDamage(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                    field = reader.ReadInt32();
                        // Wire value 0 becomes NORMAL, 1 CRITICAL, 2 DODGE and 3 HEAL. Any other
                        // number, such as 4 or -1, throws through ThrowEnumException instead of
                        // storing an unnamed enum value.
                        switch(field)
                        {
                            case 0: instance.type = Log_ProtoBuf_Data.PvpDamage.DamageType.NORMAL; break;
case 1: instance.type = Log_ProtoBuf_Data.PvpDamage.DamageType.CRITICAL; break;
case 2: instance.type = Log_ProtoBuf_Data.PvpDamage.DamageType.DODGE; break;
case 3: instance.type = Log_ProtoBuf_Data.PvpDamage.DamageType.HEAL; break;
default: reader.ThrowEnumException(typeof(global::Log_ProtoBuf_Data.PvpDamage.DamageType), field); break;
                        }
                        break;
                    default:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpDamage newObj = new global::Log_ProtoBuf_Data.PvpDamage(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                        reader.SkipField();
                        break;
                }
            }
            // A damage message with no fields, for example a zero-length sub-item, still produces
            // a PvpDamage, so the lists built by the callers never receive null from here.
            if(instance == null) { global::Log_ProtoBuf_Data.PvpDamage newObj = new global::Log_ProtoBuf_Data.PvpDamage(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
            return instance;
        }
        /// <summary>
        /// Emits remainTime, team and hero as varint fields 1 to 3. Each non-null part among
        /// attack, skill, statusEffect and effectDamage then goes out as its own length-delimited
        /// field, 4 to 7. Nothing here makes the parts exclusive, so several may be written for one
        /// action.
        /// </summary>
        private static void Write(global::Log_ProtoBuf_Data.PvpAction instance, global::ProtoBuf.ProtoWriter writer)
        {
            var typed = instance;
            if (typed.GetType() != typeof(global::Log_ProtoBuf_Data.PvpAction)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.PvpAction), typed.GetType());
            int tmp1 = typed.remainTime;
            if (tmp1 != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer); global::ProtoBuf.ProtoWriter.WriteInt32(tmp1, writer); }
            int tmp2 = typed.team;
            // Team 0 and hero 0 are dropped like any other zero int, so on reading, the target
            // keeps its existing values for them.
            if (tmp2 != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer); global::ProtoBuf.ProtoWriter.WriteInt32(tmp2, writer); }
            int tmp3 = typed.hero;
            if (tmp3 != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer); global::ProtoBuf.ProtoWriter.WriteInt32(tmp3, writer); }
            global::Log_ProtoBuf_Data.PvpAttack tmp4 = typed.attack;
            if(tmp4 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp4, writer);
                // The PvpAttack overload below writes the attack body, including its repeated
                // damage entries.
                Write(tmp4, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            global::Log_ProtoBuf_Data.PvpSkill tmp5 = typed.skill;
            if(tmp5 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp5, writer);
                Write(tmp5, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            global::Log_ProtoBuf_Data.PvpStatusEffect tmp6 = typed.statusEffect;
            if(tmp6 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp6, writer);
                // The PvpStatusEffect and PvpEffectDamage overloads of Write handle the bodies of
                // fields 6 and 7.
                Write(tmp6, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            global::Log_ProtoBuf_Data.PvpEffectDamage tmp7 = typed.effectDamage;
            if(tmp7 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp7, writer);
                Write(tmp7, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        /// <summary>
        /// Mirrors the PvpAction Write: scalars 1 to 3 overwrite, while parts 4 to 7 merge into
        /// existing objects through their own Read overloads.
        /// </summary>
        private static global::Log_ProtoBuf_Data.PvpAction Read(global::Log_ProtoBuf_Data.PvpAction instance, global::ProtoBuf.ProtoReader reader)
        {
            int num;
            while((num = reader.ReadFieldHeader()) > 0)
            {
                int field;
                global::ProtoBuf.SubItemToken tok;
                switch(num)
                {
                    case 1:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpAction newObj = new global::Log_ProtoBuf_Data.PvpAction(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                    field = reader.ReadInt32();
                    instance.remainTime = field;
                        break;
                    case 2:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpAction newObj = new global::Log_ProtoBuf_Data.PvpAction(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                    field = reader.ReadInt32();
                    instance.team = field;
                        break;
                    case 3:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpAction newObj = new global::Log_ProtoBuf_Data.PvpAction(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                    field = reader.ReadInt32();
                    instance.hero = field;
                        break;
                    case 4:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpAction newObj = new global::Log_ProtoBuf_Data.PvpAction(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                        // Passing the existing attack means that when the target already has one,
                        // incoming fields update it rather than building a new one. PvpAttack's
                        // Read then appends to that attack's damage list.
                        global::Log_ProtoBuf_Data.PvpAttack tmp4 = instance.attack;
                        tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::Log_ProtoBuf_Data.PvpAttack hint4 = Read(tmp4, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                        if(hint4 != null)
                        {
                            instance.attack = hint4;
                        }
                        break;
                    case 5:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpAction newObj = new global::Log_ProtoBuf_Data.PvpAction(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                        global::Log_ProtoBuf_Data.PvpSkill tmp5 = instance.skill;
                        tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The skill is merged the same way, and its damages are appended by the
                        // PvpSkill Read below.
                        global::Log_ProtoBuf_Data.PvpSkill hint5 = Read(tmp5, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                        if(hint5 != null)
                        {
                            instance.skill = hint5;
                        }
                        break;
                    case 6:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpAction newObj = new global::Log_ProtoBuf_Data.PvpAction(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                        global::Log_ProtoBuf_Data.PvpStatusEffect tmp6 = instance.statusEffect;
                        tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::Log_ProtoBuf_Data.PvpStatusEffect hint6 = Read(tmp6, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                        if(hint6 != null)
                        {
                            instance.statusEffect = hint6;
                        }
                        break;
                    case 7:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpAction newObj = new global::Log_ProtoBuf_Data.PvpAction(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                        global::Log_ProtoBuf_Data.PvpEffectDamage tmp7 = instance.effectDamage;
                        tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::Log_ProtoBuf_Data.PvpEffectDamage hint7 = Read(tmp7, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                        if(hint7 != null)
                        {
                            instance.effectDamage = hint7;
                        }
                        break;
                    default:
                        // Unknown field numbers are skipped so that an action with extra fields
                        // still reads its known parts.
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpAction newObj = new global::Log_ProtoBuf_Data.PvpAction(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                        reader.SkipField();
                        break;
                }
            }
            if(instance == null) { global::Log_ProtoBuf_Data.PvpAction newObj = new global::Log_ProtoBuf_Data.PvpAction(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
            return instance;
        }
        /// <summary>
        /// Writes targetTeam as field 1, targetHero as field 2 and every damage entry as repeated
        /// field 3. Only the field numbers in WriteFieldHeader define the tags.
        /// </summary>
        private static void Write(global::Log_ProtoBuf_Data.PvpAttack instance, global::ProtoBuf.ProtoWriter writer)
        {
            var typed = instance;
            if (typed.GetType() != typeof(global::Log_ProtoBuf_Data.PvpAttack)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.PvpAttack), typed.GetType());
            int tmp2 = typed.targetTeam;
            if (tmp2 != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer); global::ProtoBuf.ProtoWriter.WriteInt32(tmp2, writer); }
            int tmp3 = typed.targetHero;
            if (tmp3 != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer); global::ProtoBuf.ProtoWriter.WriteInt32(tmp3, writer); }
            global::System.Collections.Generic.List<global::Log_ProtoBuf_Data.PvpDamage> tmp4 = typed.damages;
            // A null list and an empty list produce the same bytes, nothing at all. After a round
            // trip the reader cannot tell them apart, and damages stays as it was on the target.
            if (tmp4 != null)
            {
                global::System.Collections.Generic.List<global::Log_ProtoBuf_Data.PvpDamage> list4 = tmp4;
                // Each element is written as its own field-3 record, with its own header and
                // length, not packed. A list of three damages yields three consecutive field-3
                // records, which the Read loop gathers back in order.
                foreach(var obj in list4)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(obj, writer);
                    Write(obj, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        /// <summary>
        /// Reads targetTeam and targetHero as scalars and collects every field-3 record into the
        /// damages list.
        /// </summary>
        private static global::Log_ProtoBuf_Data.PvpAttack Read(global::Log_ProtoBuf_Data.PvpAttack instance, global::ProtoBuf.ProtoReader reader)
        {
            int num;
            while((num = reader.ReadFieldHeader()) > 0)
            {
                int field;
                switch(num)
                {
                    case 1:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpAttack newObj = new global::Log_ProtoBuf_Data.PvpAttack(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                    field = reader.ReadInt32();
                    instance.targetTeam = field;
                        break;
                    case 2:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpAttack newObj = new global::Log_ProtoBuf_Data.PvpAttack(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                    field = reader.ReadInt32();
                    instance.targetHero = field;
                        break;
                    case 3:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpAttack newObj = new global::Log_ProtoBuf_Data.PvpAttack(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                        // An existing list is kept and appended to. A new list is created, and
                        // assigned back below, only when damages was null; sentinel3 records which
                        // case applies.
                        global::System.Collections.Generic.List<global::Log_ProtoBuf_Data.PvpDamage> list3 = instance.damages;
                        bool sentinel3 = list3 == null; if (sentinel3) list3 = new global::System.Collections.Generic.List<global::Log_ProtoBuf_Data.PvpDamage>();
                        // FieldNumber is the number of the header just read, 3. TryReadFieldHeader
                        // consumes the next header only if it has that same number, so consecutive
                        // records are read in one pass. For the order 3, 3, 1, 3, the loop stops
                        // after two, case 1 sets targetTeam, and the last record re-enters case 3
                        // and is appended because damages is no longer null.
                        field = reader.FieldNumber;
                        do {
                            global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each entry is read into a new PvpDamage by passing null, so entries
                            // never merge with one another.
                            global::Log_ProtoBuf_Data.PvpDamage hint3 = Read((global::Log_ProtoBuf_Data.PvpDamage)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            list3.Add(hint3);
                        } while (reader.TryReadFieldHeader(field));
                        // When the list already existed, it was filled in place and needs no
                        // assignment.
                        if(sentinel3)
                        {
                            instance.damages = list3;
                        }
                        break;
                    default:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpAttack newObj = new global::Log_ProtoBuf_Data.PvpAttack(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                        reader.SkipField();
                        break;
                }
            }
            // An attack message with no fields still yields a PvpAttack whose damages are left
            // unset.
            if(instance == null) { global::Log_ProtoBuf_Data.PvpAttack newObj = new global::Log_ProtoBuf_Data.PvpAttack(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
            return instance;
        }
        /// <summary>
        /// Same layout as PvpAttack, except that the skill id takes field 3 and the damage list
        /// moves to field 4.
        /// </summary>
        private static void Write(global::Log_ProtoBuf_Data.PvpSkill instance, global::ProtoBuf.ProtoWriter writer)
        {
            var typed = instance;
            if (typed.GetType() != typeof(global::Log_ProtoBuf_Data.PvpSkill)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Log_ProtoBuf_Data.PvpSkill), typed.GetType());
            int tmp2 = typed.targetTeam;
            if (tmp2 != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer); global::ProtoBuf.ProtoWriter.WriteInt32(tmp2, writer); }
            int tmp3 = typed.targetHero;
            if (tmp3 != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer); global::ProtoBuf.ProtoWriter.WriteInt32(tmp3, writer); }
            int tmp4 = typed.id;
            if (tmp4 != default(int)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer); global::ProtoBuf.ProtoWriter.WriteInt32(tmp4, writer); }
            global::System.Collections.Generic.List<global::Log_ProtoBuf_Data.PvpDamage> tmp5 = typed.damages;
            if (tmp5 != null)
            {
                global::System.Collections.Generic.List<global::Log_ProtoBuf_Data.PvpDamage> list5 = tmp5;
                foreach(var obj in list5)
                {
                    // Each damage is again a separate, unpacked record, here with number 4, so the
                    // PvpSkill Read gathers the records under that number.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(obj, writer);
                    Write(obj, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        /// <summary>
        /// Reads the same way as the PvpAttack Read, with the id at field 3 and the repeated
        /// damages at 4.
        /// </summary>
        private static global::Log_ProtoBuf_Data.PvpSkill Read(global::Log_ProtoBuf_Data.PvpSkill instance, global::ProtoBuf.ProtoReader reader)
        {
            int num;
            while((num = reader.ReadFieldHeader()) > 0)
            {
                int field;
                switch(num)
                {
                    case 1:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpSkill newObj = new global::Log_ProtoBuf_Data.PvpSkill(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                    field = reader.ReadInt32();
                    instance.targetTeam = field;
                        break;
                    case 2:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpSkill newObj = new global::Log_ProtoBuf_Data.PvpSkill(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                    field = reader.ReadInt32();
                    instance.targetHero = field;
                        break;
                    case 3:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpSkill newObj = new global::Log_ProtoBuf_Data.PvpSkill(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                    field = reader.ReadInt32();
                    instance.id = field;
                        break;
                    case 4:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpSkill newObj = new global::Log_ProtoBuf_Data.PvpSkill(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                        global::System.Collections.Generic.List<global::Log_ProtoBuf_Data.PvpDamage> list4 = instance.damages;
                        // As for attacks, an existing damages list is appended to, and a new one
                        // is stored only when none was present.
                        bool sentinel4 = list4 == null; if (sentinel4) list4 = new global::System.Collections.Generic.List<global::Log_ProtoBuf_Data.PvpDamage>();
                        // The do-while reads at least one entry, because this case is entered only
                        // after a field-4 header has been read. It continues while the next header
                        // is again field 4; a field-4 record that comes later re-enters this case.
                        field = reader.FieldNumber;
                        do {
                            global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::Log_ProtoBuf_Data.PvpDamage hint4 = Read((global::Log_ProtoBuf_Data.PvpDamage)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            list4.Add(hint4);
                        } while (reader.TryReadFieldHeader(field));
                        if(sentinel4)
                        {
                            instance.damages = list4;
                        }
                        break;
                    default:
                        if(instance == null) { global::Log_ProtoBuf_Data.PvpSkill newObj = new global::Log_ProtoBuf_Data.PvpSkill(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
                        // Unknown numbers, including a field 5 this Write never emits, are skipped
                        // according to their wire type.
                        reader.SkipField();
                        break;
                }
            }
            // Returns a new, empty PvpSkill for a message with no fields, so callers that pass
            // null always get an object back.
            if(instance == null) { global::Log_ProtoBuf_Data.PvpSkill newObj = new global::Log_ProtoBuf_Data.PvpSkill(); global::ProtoBuf.ProtoReader.NoteObject(newObj, reader); instance = newObj; }
            return instance;
        }

    }
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
