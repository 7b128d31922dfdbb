/*
 * Reads and writes five message types in protocol-buffer wire format through protobuf-net's
 * ProtoWriter and ProtoReader: a hero upgrade result, a grade-change option and its result, a list
 * of user heroes, and a user ship. Each Write overload emits only fields whose values are not
 * zero, false, null or the first enum member, and calls the matching overload between StartSubItem
 * and EndSubItem to write a child message as a length-prefixed sub-item. Each Read overload loops
 * over field headers until ReadFieldHeader returns 0. It creates the target object the first time
 * any field appears and registers it with NoteObject, skips field numbers it does not handle, and
 * returns a new instance if no fields were present. Because Read fills an instance that is passed
 * in, a stream can be merged into an existing object, and fields absent from the stream keep their
 * earlier values.
 */
using System;
using System.Collections.Generic;
using Log_ProtoBuf_Data;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class Log_ProtoBuf_DataSerializer : TypeModel
{
    /// <summary>
    /// Writes fields 1 to 5 and then 1000, in ascending order, leaving out defaults; hero must not
    /// be null, because GetType is called on it first. Example: id 7, upgrade 0, type FAIL, both
    /// flags false and no response produce only 0x08 0x07 for field 1 and 0x18 0x01 for field 3,
    /// four bytes in all.
    /// </summary>
    private static void Write(HeroUpgradeResult hero, ProtoWriter protoWriter)
    {
        // Rejects derived instances, because the fields written below are only those declared on
        // HeroUpgradeResult, and any extra data on a subclass would not reach the output.
        if (hero.GetType() != typeof(HeroUpgradeResult))
        {
            ThrowUnexpectedSubtype(typeof(HeroUpgradeResult), hero.GetType());
        }
        // Zero is left off the wire. A reader that never sees field 1 keeps id at the target's
        // existing value, so a zero round-trips as zero only when the target starts at zero.
        int num = hero.id;
        if (num != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(num, protoWriter);
        }
        int upgrade = hero.upgrade;
        if (upgrade != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(upgrade, protoWriter);
        }
        // SUCCESS is treated as the default and omitted, so field 3 appears only for FAIL; any
        // other non-SUCCESS value goes to the default branch of the switch.
        HeroUpgradeResult.HeroUpgradeType type = hero.type;
        if (type != HeroUpgradeResult.HeroUpgradeType.SUCCESS)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, protoWriter);
            // Enum values are mapped explicitly to wire numbers. SUCCESS is 0 and FAIL is 1, and
            // Read below must use the same numbers.
            switch (type)
            {
                case HeroUpgradeResult.HeroUpgradeType.SUCCESS:
                    ProtoWriter.WriteInt32(0, protoWriter);
                    break;
                case HeroUpgradeResult.HeroUpgradeType.FAIL:
                    ProtoWriter.WriteInt32(1, protoWriter);
                    break;
                // A value outside the two named members, such as an integer 5 cast to the enum,
                // goes to ThrowEnumException instead of being written as a number.
                default:
                    ProtoWriter.ThrowEnumException(protoWriter, type);
                    break;
            }
        }
        // Booleans are written only when true, as the varint 1; false is the default and never
        // appears in the output.
        bool isdouble = hero.isdouble;
        if (isdouble)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, protoWriter);
            ProtoWriter.WriteBoolean(isdouble, protoWriter);
        }
        bool isbroken = hero.isbroken;
        if (isbroken)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, protoWriter);
            ProtoWriter.WriteBoolean(isbroken, protoWriter);
        }
        // The nested Response sits at field 1000 with the length-delimited wire type, so its tag
        // is the varint of 1000*8+2 = 8002, which is the two bytes 0xC2 0x3E.
        Response response = hero.response;
        if (response != null)
        {
            ProtoWriter.WriteFieldHeader(1000, WireType.String, protoWriter);
            // StartSubItem and EndSubItem bracket the nested message so a length prefix can be
            // written for it. The Response overload of Write fills the body in between, and the
            // token must be handed back to EndSubItem before anything else is written at this
            // level.
            SubItemToken token = ProtoWriter.StartSubItem(response, protoWriter);
            Write(response, protoWriter);
            ProtoWriter.EndSubItem(token, protoWriter);
        }
    }

    /// <summary>
    /// Reads until the end of the current message or sub-item, filling hero if one is given or
    /// creating one on first use. Wire order does not matter. A scalar field that repeats
    /// overwrites the earlier value, but a repeated field 1000 merges into the Response already
    /// held.
    /// </summary>
    private static HeroUpgradeResult Read(HeroUpgradeResult hero, ProtoReader protoReader)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the input or at the end of the enclosing
        // sub-item's length, which ends the loop.
        while ((fieldNumber = protoReader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        // The object is created when the first field is seen, not up front, so a
                        // caller-supplied instance is filled in place. NoteObject registers a new
                        // instance with the reader right after construction, before any field is
                        // set.
                        if (hero == null)
                        {
                            HeroUpgradeResult created = new HeroUpgradeResult();
                            ProtoReader.NoteObject(created, protoReader);
                            hero = created;
                        }
                        int num2 = protoReader.ReadInt32();
                        hero.id = num2;
                        break;
                    }
                case 2:
                    {
                        if (hero == null)
                        {
                            HeroUpgradeResult created = new HeroUpgradeResult();
                            ProtoReader.NoteObject(created, protoReader);
                            hero = created;
                        }
                        int num3 = protoReader.ReadInt32();
                        hero.upgrade = num3;
                        break;
                    }
                case 3:
                    {
                        if (hero == null)
                        {
                            HeroUpgradeResult created = new HeroUpgradeResult();
                            ProtoReader.NoteObject(created, protoReader);
                            hero = created;
                        }
                        // Wire numbers are decoded with the same 0/1 mapping the writer uses.
                        // Write above never emits 0 here, but an explicit 0 from another writer
                        // still decodes to SUCCESS.
                        HeroUpgradeResult.HeroUpgradeType type = HeroUpgradeResult.HeroUpgradeType.SUCCESS;
                        int num4 = protoReader.ReadInt32();
                        switch (num4)
                        {
                            case 0:
                                type = HeroUpgradeResult.HeroUpgradeType.SUCCESS;
                                break;
                            case 1:
                                type = HeroUpgradeResult.HeroUpgradeType.FAIL;
                                break;
                            // Any other number, for example 2, goes to ThrowEnumException together
                            // with the enum type and is never stored in hero.type.
                            default:
                                protoReader.ThrowEnumException(typeof(HeroUpgradeResult.HeroUpgradeType), num4);
                                break;
                        }
                        hero.type = type;
                        break;
                    }
                case 4:
                    {
                        if (hero == null)
                        {
                            HeroUpgradeResult created = new HeroUpgradeResult();
                            ProtoReader.NoteObject(created, protoReader);
                            hero = created;
                        }
                        // No else branch is needed when field 4 or 5 is absent: a new object keeps
                        // false, and a passed-in object keeps its previous value.
                        hero.isdouble = protoReader.ReadBoolean();
                        break;
                    }
                case 5:
                    {
                        if (hero == null)
                        {
                            HeroUpgradeResult created = new HeroUpgradeResult();
                            ProtoReader.NoteObject(created, protoReader);
                            hero = created;
                        }
                        hero.isbroken = protoReader.ReadBoolean();
                        break;
                    }
                case 1000:
                    {
                        if (hero == null)
                        {
                            HeroUpgradeResult created = new HeroUpgradeResult();
                            ProtoReader.NoteObject(created, protoReader);
                            hero = created;
                        }
                        // The current Response, possibly null, is passed to its Read overload so
                        // that a second field 1000 merges into the first instead of replacing it.
                        // StartSubItem limits reading to the length prefix of the sub-message, and
                        // EndSubItem returns to the outer message.
                        Response response = hero.response;
                        SubItemToken token = ProtoReader.StartSubItem(protoReader);
                        Response response2 = Read(response, protoReader);
                        ProtoReader.EndSubItem(token, protoReader);
                        Response response3 = response2;
                        // Assigning only a non-null result means a nested read that yields null
                        // can never clear a Response already held.
                        if (response3 != null)
                        {
                            hero.response = response3;
                        }
                        break;
                    }
                // Unknown field numbers, such as 6 or 999, are passed over by SkipField according
                // to their wire type, so data with extra fields still reads. The object is still
                // created, so the result is not null.
                default:
                    if (hero == null)
                    {
                        HeroUpgradeResult created = new HeroUpgradeResult();
                        ProtoReader.NoteObject(created, protoReader);
                        hero = created;
                    }
                    protoReader.SkipField();
                    break;
            }
        }
        // A message with no fields at all still yields a new, registered instance, so callers
        // always receive an object.
        if (hero == null)
        {
            HeroUpgradeResult created = new HeroUpgradeResult();
            ProtoReader.NoteObject(created, protoReader);
            hero = created;
        }
        return hero;
    }

    /// <summary>
    /// Writes id as field 1 and slot as field 2, each only when nonzero; option must not be null,
    /// because GetType is called on it. Example: id 3 and slot 0 become the two bytes 0x08 0x03.
    /// </summary>
    private static void Write(HeroChangeGradeOption option, ProtoWriter protoWriter)
    {
        if (option.GetType() != typeof(HeroChangeGradeOption))
        {
            ThrowUnexpectedSubtype(typeof(HeroChangeGradeOption), option.GetType());
        }
        int num = option.id;
        if (num != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(num, protoWriter);
        }
        int slot = option.slot;
        if (slot != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(slot, protoWriter);
        }
    }

    /// <summary>
    /// Reads id and slot with the same lazy-create and skip-unknown loop as the other readers. Both
    /// are plain integers, so a later duplicate on the wire replaces the earlier value.
    /// </summary>
    private static HeroChangeGradeOption Read(HeroChangeGradeOption option, ProtoReader protoReader)
    {
        int fieldNumber;
        while ((fieldNumber = protoReader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (option == null)
                        {
                            HeroChangeGradeOption created = new HeroChangeGradeOption();
                            ProtoReader.NoteObject(created, protoReader);
                            option = created;
                        }
                        int num2 = protoReader.ReadInt32();
                        option.id = num2;
                        break;
                    }
                case 2:
                    {
                        if (option == null)
                        {
                            HeroChangeGradeOption created = new HeroChangeGradeOption();
                            ProtoReader.NoteObject(created, protoReader);
                            option = created;
                        }
                        int num3 = protoReader.ReadInt32();
                        option.slot = num3;
                        break;
                    }
                default:
                    if (option == null)
                    {
                        HeroChangeGradeOption created = new HeroChangeGradeOption();
                        ProtoReader.NoteObject(created, protoReader);
                        option = created;
                    }
                    protoReader.SkipField();
                    break;
            }
        }
        // If no fields were read, id and slot stay at the values a new instance starts with.
        if (option == null)
        {
            HeroChangeGradeOption created = new HeroChangeGradeOption();
            ProtoReader.NoteObject(created, protoReader);
            option = created;
        }
        return option;
    }

    /// <summary>
    /// Writes id, then the option as a nested message at field 2, then the Response at field 1000.
    /// A null option or response is left out entirely, so after reading into a new object the
    /// member stays null, while an empty sub-message would produce an empty instance.
    /// </summary>
    private static void Write(HeroChangeGradeOptionResult result, ProtoWriter protoWriter)
    {
        if (result.GetType() != typeof(HeroChangeGradeOptionResult))
        {
            ThrowUnexpectedSubtype(typeof(HeroChangeGradeOptionResult), result.GetType());
        }
        int num = result.id;
        if (num != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(num, protoWriter);
        }
        // An option whose id and slot are both zero is still written, as field 2 with a
        // zero-length body (the bytes 0x12 0x00), because only null is skipped.
        HeroChangeGradeOption option = result.option;
        if (option != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, protoWriter);
            SubItemToken token = ProtoWriter.StartSubItem(option, protoWriter);
            Write(option, protoWriter);
            ProtoWriter.EndSubItem(token, protoWriter);
        }
        Response response = result.response;
        if (response != null)
        {
            ProtoWriter.WriteFieldHeader(1000, WireType.String, protoWriter);
            SubItemToken token2 = ProtoWriter.StartSubItem(response, protoWriter);
            Write(response, protoWriter);
            ProtoWriter.EndSubItem(token2, protoWriter);
        }
    }

    /// <summary>
    /// Uses the same lazy-create loop as the other readers. Fields 2 and 1000 are both nested
    /// messages, and each is merged into any option or response the result already holds.
    /// </summary>
    private static HeroChangeGradeOptionResult Read(HeroChangeGradeOptionResult result, ProtoReader protoReader)
    {
        int fieldNumber;
        while ((fieldNumber = protoReader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (result == null)
                        {
                            HeroChangeGradeOptionResult created = new HeroChangeGradeOptionResult();
                            ProtoReader.NoteObject(created, protoReader);
                            result = created;
                        }
                        int num2 = protoReader.ReadInt32();
                        result.id = num2;
                        break;
                    }
                case 2:
                    {
                        if (result == null)
                        {
                            HeroChangeGradeOptionResult created = new HeroChangeGradeOptionResult();
                            ProtoReader.NoteObject(created, protoReader);
                            result = created;
                        }
                        // Passing the current option lets repeated field 2 entries merge. A first
                        // entry carrying id 4 and a second carrying slot 2 give one option with id
                        // 4 and slot 2.
                        HeroChangeGradeOption option = result.option;
                        SubItemToken token = ProtoReader.StartSubItem(protoReader);
                        HeroChangeGradeOption option2 = Read(option, protoReader);
                        ProtoReader.EndSubItem(token, protoReader);
                        HeroChangeGradeOption option3 = option2;
                        if (option3 != null)
                        {
                            result.option = option3;
                        }
                        break;
                    }
                case 1000:
                    {
                        if (result == null)
                        {
                            HeroChangeGradeOptionResult created = new HeroChangeGradeOptionResult();
                            ProtoReader.NoteObject(created, protoReader);
                            result = created;
                        }
                        Response response = result.response;
                        SubItemToken token2 = ProtoReader.StartSubItem(protoReader);
                        Response response2 = Read(response, protoReader);
                        ProtoReader.EndSubItem(token2, protoReader);
                        Response response3 = response2;
                        if (response3 != null)
                        {
                            result.response = response3;
                        }
                        break;
                    }
                default:
                    if (result == null)
                    {
                        HeroChangeGradeOptionResult created = new HeroChangeGradeOptionResult();
                        ProtoReader.NoteObject(created, protoReader);
                        result = created;
                    }
                    protoReader.SkipField();
                    break;
            }
        }
        if (result == null)
        {
            HeroChangeGradeOptionResult created = new HeroChangeGradeOptionResult();
            ProtoReader.NoteObject(created, protoReader);
            result = created;
        }
        return result;
    }

    /// <summary>
    /// Writes each hero as its own field 1 entry, one length-delimited sub-message per element,
    /// followed by the Response. A null list and an empty list both write nothing for field 1, so a
    /// reader cannot tell them apart.
    /// </summary>
    private static void Write(UserHeroList list, ProtoWriter protoWriter)
    {
        if (list.GetType() != typeof(UserHeroList))
        {
            ThrowUnexpectedSubtype(typeof(UserHeroList), list.GetType());
        }
        List<UserHero> heroes = list.heroes;
        if (heroes != null)
        {
            List<UserHero> list2 = heroes;
            // Elements are written in enumeration order, and the reader appends them in the order
            // it meets them, so list order survives a round trip.
            using (List<UserHero>.Enumerator enumerator = list2.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    UserHero current = enumerator.Current;
                    // The tag is repeated for every element: three heroes give three field 1
                    // entries, each with its own length prefix, not one combined block.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, protoWriter);
                    SubItemToken token = ProtoWriter.StartSubItem(current, protoWriter);
                    Write(current, protoWriter);
                    ProtoWriter.EndSubItem(token, protoWriter);
                }
            }
        }
        Response response = list.response;
        if (response != null)
        {
            ProtoWriter.WriteFieldHeader(1000, WireType.String, protoWriter);
            SubItemToken token2 = ProtoWriter.StartSubItem(response, protoWriter);
            Write(response, protoWriter);
            ProtoWriter.EndSubItem(token2, protoWriter);
        }
    }

    /// <summary>
    /// Reads the hero list and the response. Heroes are appended to any list the target already
    /// holds instead of replacing it.
    /// </summary>
    private static UserHeroList Read(UserHeroList list, ProtoReader protoReader)
    {
        int fieldNumber;
        while ((fieldNumber = protoReader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (list == null)
                        {
                            UserHeroList created = new UserHeroList();
                            ProtoReader.NoteObject(created, protoReader);
                            list = created;
                        }
                        // list2 keeps the list the object held before reading, possibly null, so
                        // the code can tell afterwards whether a new list was created and has to
                        // be stored.
                        List<UserHero> heroes = list.heroes;
                        List<UserHero> list2 = heroes;
                        if (heroes == null)
                        {
                            heroes = new List<UserHero>();
                        }
                        // The field number is captured so the loop can keep consuming consecutive
                        // entries of the same field. ReadFieldHeader has already read the first
                        // entry's header, which is why a do-while is used.
                        int field = protoReader.FieldNumber;
                        do
                        {
                            List<UserHero> item = heroes;
                            SubItemToken token = ProtoReader.StartSubItem(protoReader);
                            // Each element is read into a fresh instance by passing the default
                            // value, so elements never merge with one another.
                            UserHero item2 = Read(default(UserHero), protoReader);
                            ProtoReader.EndSubItem(token, protoReader);
                            item.Add(item2);
                        }
                        while (protoReader.TryReadFieldHeader(field));
                        // If the existing list was reused, elements were added in place and
                        // nothing needs assigning, so list2 becomes null; otherwise it holds the
                        // new list. Example: an object with no list that reads two entries ends
                        // with a new two-element list, while one already holding one hero ends
                        // with three in the same list.
                        list2 = ((list2 == heroes) ? null : heroes);
                        List<UserHero> list3 = list2;
                        if (list3 != null)
                        {
                            list.heroes = list3;
                        }
                        break;
                    }
                case 1000:
                    {
                        if (list == null)
                        {
                            UserHeroList created = new UserHeroList();
                            ProtoReader.NoteObject(created, protoReader);
                            list = created;
                        }
                        Response response = list.response;
                        SubItemToken token2 = ProtoReader.StartSubItem(protoReader);
                        Response response2 = Read(response, protoReader);
                        ProtoReader.EndSubItem(token2, protoReader);
                        Response response3 = response2;
                        if (response3 != null)
                        {
                            list.response = response3;
                        }
                        break;
                    }
                default:
                    if (list == null)
                    {
                        UserHeroList created = new UserHeroList();
                        ProtoReader.NoteObject(created, protoReader);
                        list = created;
                    }
                    protoReader.SkipField();
                    break;
            }
        }
        // An empty message yields a new UserHeroList whose heroes member is whatever a new
        // instance starts with.
        if (list == null)
        {
            UserHeroList created = new UserHeroList();
            ProtoReader.NoteObject(created, protoReader);
            list = created;
        }
        return list;
    }

    /// <summary>
    /// Writes eighteen integer fields and one boolean at numbers 1 to 19, in ascending order, each
    /// only when nonzero or true, then the Response at 1000. A ship with id 12, isShipping true and
    /// every other field zero produces 0x08 0x0C and 0x28 0x01, and nothing else.
    /// </summary>
    private static void Write(UserShip uship, ProtoWriter protoWriter)
    {
        if (uship.GetType() != typeof(UserShip))
        {
            ThrowUnexpectedSubtype(typeof(UserShip), uship.GetType());
        }
        // Only zero is skipped, so a negative value is still written. A negative int32 on the
        // varint wire type takes ten bytes, because its sign-extended 64-bit form is encoded.
        int num = uship.id;
        if (num != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(num, protoWriter);
        }
        int dataId = uship.dataId;
        if (dataId != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(dataId, protoWriter);
        }
        int rank = uship.rank;
        if (rank != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(rank, protoWriter);
        }
        int hp = uship.hp;
        if (hp != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(hp, protoWriter);
        }
        // This is the only boolean in the ship; it is written as field 5 only when true.
        bool isShipping = uship.isShipping;
        if (isShipping)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, protoWriter);
            ProtoWriter.WriteBoolean(isShipping, protoWriter);
        }
        int speed = uship.speed;
        if (speed != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(speed, protoWriter);
        }
        int maxGold = uship.maxGold;
        if (maxGold != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(maxGold, protoWriter);
        }
        int maxObj = uship.maxObj;
        if (maxObj != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(maxObj, protoWriter);
        }
        int maxTrade = uship.maxTrade;
        if (maxTrade != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(maxTrade, protoWriter);
        }
        int maxHp = uship.maxHp;
        if (maxHp != 0)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(maxHp, protoWriter);
        }
        int addScore = uship.addScore;
        if (addScore != 0)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(addScore, protoWriter);
        }
        int addBp = uship.addBp;
        if (addBp != 0)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(addBp, protoWriter);
        }
        int addTp = uship.addTp;
        if (addTp != 0)
        {
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(addTp, protoWriter);
        }
        int addEp = uship.addEp;
        if (addEp != 0)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(addEp, protoWriter);
        }
        int teamId = uship.teamId;
        if (teamId != 0)
        {
            ProtoWriter.WriteFieldHeader(15, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(teamId, protoWriter);
        }
        int artifactSpeed = uship.artifactSpeed;
        if (artifactSpeed != 0)
        {
            ProtoWriter.WriteFieldHeader(16, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(artifactSpeed, protoWriter);
        }
        int artifactItemStorage = uship.artifactItemStorage;
        if (artifactItemStorage != 0)
        {
            ProtoWriter.WriteFieldHeader(17, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(artifactItemStorage, protoWriter);
        }
        int artifactGoldStorage = uship.artifactGoldStorage;
        if (artifactGoldStorage != 0)
        {
            ProtoWriter.WriteFieldHeader(18, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(artifactGoldStorage, protoWriter);
        }
        int maxCost = uship.maxCost;
        if (maxCost != 0)
        {
            ProtoWriter.WriteFieldHeader(19, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(maxCost, protoWriter);
        }
        // The Response follows every scalar field at number 1000, the same field number the other
        // result types in this class use.
        Response response = uship.response;
        if (response != null)
        {
            ProtoWriter.WriteFieldHeader(1000, WireType.String, protoWriter);
            SubItemToken token = ProtoWriter.StartSubItem(response, protoWriter);
            Write(response, protoWriter);
            ProtoWriter.EndSubItem(token, protoWriter);
        }
    }

    /// <summary>
    /// Each field number from 1 to 19 maps straight onto one property with no range checks, so a
    /// value such as a negative rank is stored exactly as read.
    /// </summary>
    private static UserShip Read(UserShip uship, ProtoReader protoReader)
    {
        int fieldNumber;
        while ((fieldNumber = protoReader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (uship == null)
                        {
                            UserShip created = new UserShip();
                            ProtoReader.NoteObject(created, protoReader);
                            uship = created;
                        }
                        int num2 = protoReader.ReadInt32();
                        uship.id = num2;
                        break;
                    }
                case 2:
                    {
                        if (uship == null)
                        {
                            UserShip created = new UserShip();
                            ProtoReader.NoteObject(created, protoReader);
                            uship = created;
                        }
                        int num3 = protoReader.ReadInt32();
                        uship.dataId = num3;
                        break;
                    }
                case 3:
                    {
                        if (uship == null)
                        {
                            UserShip created = new UserShip();
                            ProtoReader.NoteObject(created, protoReader);
                            uship = created;
                        }
                        int num4 = protoReader.ReadInt32();
                        uship.rank = num4;
                        break;
                    }
                case 4:
                    {
                        if (uship == null)
                        {
                            UserShip created = new UserShip();
                            ProtoReader.NoteObject(created, protoReader);
                            uship = created;
                        }
                        int num5 = protoReader.ReadInt32();
                        uship.hp = num5;
                        break;
                    }
                case 5:
                    {
                        if (uship == null)
                        {
                            UserShip created = new UserShip();
                            ProtoReader.NoteObject(created, protoReader);
                            uship = created;
                        }
                        uship.isShipping = protoReader.ReadBoolean();
                        break;
                    }
                case 6:
                    {
                        if (uship == null)
                        {
                            UserShip created = new UserShip();
                            ProtoReader.NoteObject(created, protoReader);
                            uship = created;
                        }
                        int num6 = protoReader.ReadInt32();
                        uship.speed = num6;
                        break;
                    }
                case 7:
                    {
                        if (uship == null)
                        {
                            UserShip created = new UserShip();
                            ProtoReader.NoteObject(created, protoReader);
                            uship = created;
                        }
                        int num7 = protoReader.ReadInt32();
                        uship.maxGold = num7;
                        break;
                    }
                case 8:
                    {
                        if (uship == null)
                        {
                            UserShip created = new UserShip();
                            ProtoReader.NoteObject(created, protoReader);
                            uship = created;
                        }
                        int num8 = protoReader.ReadInt32();
                        uship.maxObj = num8;
                        break;
                    }
                case 9:
                    {
                        if (uship == null)
                        {
                            UserShip created = new UserShip();
                            ProtoReader.NoteObject(created, protoReader);
                            uship = created;
                        }
                        int num9 = protoReader.ReadInt32();
                        uship.maxTrade = num9;
                        break;
                    }
                case 10:
                    {
                        if (uship == null)
                        {
                            UserShip created = new UserShip();
                            ProtoReader.NoteObject(created, protoReader);
                            uship = created;
                        }
                        int num10 = protoReader.ReadInt32();
                        uship.maxHp = num10;
                        break;
                    }
                case 11:
                    {
                        if (uship == null)
                        {
                            UserShip created = new UserShip();
                            ProtoReader.NoteObject(created, protoReader);
                            uship = created;
                        }
                        int num11 = protoReader.ReadInt32();
                        uship.addScore = num11;
                        break;
                    }
                case 12:
                    {
                        if (uship == null)
                        {
                            UserShip created = new UserShip();
                            ProtoReader.NoteObject(created, protoReader);
                            uship = created;
                        }
                        int num12 = protoReader.ReadInt32();
                        uship.addBp = num12;
                        break;
                    }
                case 13:
                    {
                        if (uship == null)
                        {
                            UserShip created = new UserShip();
                            ProtoReader.NoteObject(created, protoReader);
                            uship = created;
                        }
                        int num13 = protoReader.ReadInt32();
                        uship.addTp = num13;
                        break;
                    }
                case 14:
                    {
                        if (uship == null)
                        {
                            UserShip created = new UserShip();
                            ProtoReader.NoteObject(created, protoReader);
                            uship = created;
                        }
                        int num14 = protoReader.ReadInt32();
                        uship.addEp = num14;
                        break;
                    }
                case 15:
                    {
                        if (uship == null)
                        {
                            UserShip created = new UserShip();
                            ProtoReader.NoteObject(created, protoReader);
                            uship = created;
                        }
                        int num15 = protoReader.ReadInt32();
                        uship.teamId = num15;
                        break;
                    }
                case 16:
                    {
                        if (uship == null)
                        {
                            UserShip created = new UserShip();
                            ProtoReader.NoteObject(created, protoReader);
                            uship = created;
                        }
                        int num16 = protoReader.ReadInt32();
                        uship.artifactSpeed = num16;
                        break;
                    }
                case 17:
                    {
                        if (uship == null)
                        {
                            UserShip created = new UserShip();
                            ProtoReader.NoteObject(created, protoReader);
                            uship = created;
                        }
                        int num17 = protoReader.ReadInt32();
                        uship.artifactItemStorage = num17;
                        break;
                    }
                case 18:
                    {
                        if (uship == null)
                        {
                            UserShip created = new UserShip();
                            ProtoReader.NoteObject(created, protoReader);
                            uship = created;
                        }
                        int num18 = protoReader.ReadInt32();
                        uship.artifactGoldStorage = num18;
                        break;
                    }
                case 19:
                    {
                        if (uship == null)
                        {
                            UserShip created = new UserShip();
                            ProtoReader.NoteObject(created, protoReader);
                            uship = created;
                        }
                        int num19 = protoReader.ReadInt32();
                        uship.maxCost = num19;
                        break;
                    }
                // As in the other readers, a repeated field 1000 merges into the ship's existing
                // Response, and a null result from the nested read leaves that Response unchanged.
                case 1000:
                    {
                        if (uship == null)
                        {
                            UserShip created = new UserShip();
                            ProtoReader.NoteObject(created, protoReader);
                            uship = created;
                        }
                        Response response = uship.response;
                        SubItemToken token = ProtoReader.StartSubItem(protoReader);
                        Response response2 = Read(response, protoReader);
                        ProtoReader.EndSubItem(token, protoReader);
                        Response response3 = response2;
                        if (response3 != null)
                        {
                            uship.response = response3;
                        }
                        break;
                    }
                // Field numbers 20 to 999 and those above 1000 end up here and are skipped.
                default:
                    if (uship == null)
                    {
                        UserShip created = new UserShip();
                        ProtoReader.NoteObject(created, protoReader);
                        uship = created;
                    }
                    protoReader.SkipField();
                    break;
            }
        }
        // A ship read from an empty message keeps every stat at the values a new instance starts
        // with.
        if (uship == null)
        {
            UserShip created = new UserShip();
            ProtoReader.NoteObject(created, protoReader);
            uship = created;
        }
        return uship;
    }
}
