/*
 * Protocol-buffer encoding and decoding for the artifact season list, artifact bid, artifact bid
 * list, recruit, recruit list and trade message types, as static overloads on a TypeModel-derived
 * serializer class. Each Write overload accepts only the exact declared type, then emits every
 * non-default field under its tag number and wire type. Nested messages, including the Response
 * under tag 1000, are wrapped in StartSubItem/EndSubItem. Each Read overload loops over field
 * headers until the current message ends, creating its instance lazily, merging into existing
 * lists and sub-messages, and skipping unknown tags. The overloads call one another for nested
 * types, so the tag numbers used on each side must match.
 */
#pragma warning disable CS1591
#pragma warning disable CS0612
#pragma warning disable CS3021
#pragma warning disable IDE1006

using System.Collections.Generic;
using Log_ProtoBuf_Data;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class Log_ProtoBuf_DataSerializer : TypeModel
{
    /// <summary>
    /// Decodes an ArtifactSeasonList, either filling the given instance or creating one; tag 1
    /// holds season entries and tag 1000 the Response.
    /// </summary>
    private static ArtifactSeasonList Read(ArtifactSeasonList instance, ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the stream or of the enclosing sub-item, so this
        // loop reads exactly one message's fields.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The instance is created on the first header, not before the loop, so a caller's
            // existing instance is kept and merged into.
            if (instance == null)
            {
                instance = new ArtifactSeasonList();
                // NoteObject registers the new object with the reader as soon as it exists, before
                // any of its fields are read.
                ProtoReader.NoteObject(instance, reader);
            }

            switch (field)
            {
                case 1:
                    {
                        // Entries are appended to any list already on the instance rather than
                        // replacing it, which gives protobuf merge semantics for repeated fields.
                        List<ArtifactSeason> seasons = instance.seasons;
                        bool created = seasons == null;
                        if (created)
                        {
                            seasons = new List<ArtifactSeason>();
                        }
                        // The current tag is saved so TryReadFieldHeader consumes the next header
                        // only when it carries the same tag. For example, three consecutive tag-1
                        // entries are all read in one pass of this case.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Each element starts from null, so every entry becomes a fresh
                            // ArtifactSeason and is never merged into a previous one.
                            ArtifactSeason item = Read((ArtifactSeason)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            seasons.Add(item);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        // The list is assigned back only when it was created here; an existing
                        // list has already been changed in place.
                        if (created)
                        {
                            instance.seasons = seasons;
                        }
                        break;
                    }
                case 1000:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // The current Response is passed in, so a second tag-1000 field merges
                        // into the first instead of replacing it.
                        Response response = Read(instance.response, reader);
                        ProtoReader.EndSubItem(token, reader);
                        // A null result leaves the existing Response untouched.
                        if (response != null)
                        {
                            instance.response = response;
                        }
                        break;
                    }
                default:
                    // Unrecognised tags are skipped by wire type, so reading continues past fields
                    // this code does not know.
                    reader.SkipField();
                    break;
            }
        }

        // A message with no fields still yields a non-null, registered instance, so callers never
        // receive null from this method.
        if (instance == null)
        {
            instance = new ArtifactSeasonList();
            ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// Encodes an ArtifactBid. Each field is written only when it differs from its default, and the
    /// matching Read leaves defaults in place, so a round trip keeps every value.
    /// </summary>
    private static void Write(ArtifactBid instance, ProtoWriter writer)
    {
        // Only the exact ArtifactBid type is accepted. A subclass would carry members this writer
        // does not encode, so it is rejected through ThrowUnexpectedSubtype.
        if (instance.GetType() != typeof(ArtifactBid))
        {
            ThrowUnexpectedSubtype(typeof(ArtifactBid), instance.GetType());
        }

        // A zero value is omitted entirely; for instance id 0 writes nothing, while id 5 writes a
        // tag-1 varint header followed by the value 5.
        if (instance.id != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(instance.id, writer);
        }
        // Strings are skipped only when null; an empty string is still written as a zero-length
        // field and reads back as empty.
        if (instance.alias != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(instance.alias, writer);
        }
        if (instance.symbolLogo != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(instance.symbolLogo, writer);
        }
        if (instance.background != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(instance.background, writer);
        }
        if (instance.season != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(instance.season, writer);
        }
        if (instance.biddingId != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(instance.biddingId, writer);
        }
        if (instance.biddingNick != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            ProtoWriter.WriteString(instance.biddingNick, writer);
        }
        // The 64-bit field is compared against 0L and written with WriteInt64, matching the
        // ReadInt64 in the decoder.
        if (instance.biddingLimitTime != 0L)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteInt64(instance.biddingLimitTime, writer);
        }
        if (instance.biddingStatus != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt32(instance.biddingStatus, writer);
        }
        if (instance.biddingFinalCount != 0)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteInt32(instance.biddingFinalCount, writer);
        }
        // A boolean is written only when true, so false travels as an absent field.
        if (instance.biddingComplete)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(instance.biddingComplete, writer);
        }

        Response response = instance.response;
        if (response != null)
        {
            // The Response is written length-delimited under tag 1000. StartSubItem and EndSubItem
            // bracket its bytes so the length prefix can be set after the contents are written.
            ProtoWriter.WriteFieldHeader(1000, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(response, writer);
            Write(response, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Decodes an ArtifactBid into the given instance or a new one, mirroring the tag numbers used
    /// by its Write overload.
    /// </summary>
    private static ArtifactBid Read(ArtifactBid instance, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (instance == null)
            {
                instance = new ArtifactBid();
                ProtoReader.NoteObject(instance, reader);
            }

            switch (field)
            {
                case 1:
                    // Scalar tags overwrite the current value, so if a tag appears twice the last
                    // occurrence wins.
                    instance.id = reader.ReadInt32();
                    break;
                case 2:
                    {
                        string alias = reader.ReadString();
                        // A string is assigned only when ReadString returns non-null; otherwise
                        // the existing value is kept.
                        if (alias != null)
                        {
                            instance.alias = alias;
                        }
                        break;
                    }
                case 3:
                    instance.symbolLogo = reader.ReadInt32();
                    break;
                case 4:
                    instance.background = reader.ReadInt32();
                    break;
                case 5:
                    instance.season = reader.ReadInt32();
                    break;
                case 6:
                    instance.biddingId = reader.ReadInt32();
                    break;
                case 7:
                    {
                        string biddingNick = reader.ReadString();
                        if (biddingNick != null)
                        {
                            instance.biddingNick = biddingNick;
                        }
                        break;
                    }
                case 8:
                    instance.biddingLimitTime = reader.ReadInt64();
                    break;
                case 9:
                    instance.biddingStatus = reader.ReadInt32();
                    break;
                case 10:
                    instance.biddingFinalCount = reader.ReadInt32();
                    break;
                case 11:
                    instance.biddingComplete = reader.ReadBoolean();
                    break;
                case 1000:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // As elsewhere, the existing Response is merged into rather than replaced.
                        Response response = Read(instance.response, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (response != null)
                        {
                            instance.response = response;
                        }
                        break;
                    }
                default:
                    reader.SkipField();
                    break;
            }
        }

        // An empty message still returns a new registered ArtifactBid.
        if (instance == null)
        {
            instance = new ArtifactBid();
            ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// Encodes an ArtifactBidList: id and isActive as varints, each bid as a nested message, then
    /// the optional Response.
    /// </summary>
    private static void Write(ArtifactBidList instance, ProtoWriter writer)
    {
        if (instance.GetType() != typeof(ArtifactBidList))
        {
            ThrowUnexpectedSubtype(typeof(ArtifactBidList), instance.GetType());
        }

        if (instance.id != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(instance.id, writer);
        }
        if (instance.isActive)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(instance.isActive, writer);
        }

        List<ArtifactBid> artifacts = instance.artifacts;
        if (artifacts != null)
        {
            // Each bid is written as its own tag-3 length-delimited entry, not packed, which is
            // the form the Read loop for tag 3 expects.
            foreach (ArtifactBid artifact in artifacts)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(artifact, writer);
                Write(artifact, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }

        Response response = instance.response;
        if (response != null)
        {
            ProtoWriter.WriteFieldHeader(1000, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(response, writer);
            Write(response, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Decodes an ArtifactBidList; scalar tags overwrite, tag-3 bids are appended to any existing
    /// list, and tag 1000 merges the Response.
    /// </summary>
    private static ArtifactBidList Read(ArtifactBidList instance, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (instance == null)
            {
                instance = new ArtifactBidList();
                ProtoReader.NoteObject(instance, reader);
            }

            switch (field)
            {
                case 1:
                    instance.id = reader.ReadInt32();
                    break;
                case 2:
                    instance.isActive = reader.ReadBoolean();
                    break;
                case 3:
                    {
                        List<ArtifactBid> artifacts = instance.artifacts;
                        bool created = artifacts == null;
                        if (created)
                        {
                            artifacts = new List<ArtifactBid>();
                        }
                        // Consecutive tag-3 headers are consumed here; a tag-3 entry that
                        // reappears after other fields re-enters this case and is appended to the
                        // same list.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Each bid is decoded by the ArtifactBid overload starting from null,
                            // so every entry becomes a separate object.
                            ArtifactBid item = Read((ArtifactBid)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            artifacts.Add(item);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        if (created)
                        {
                            instance.artifacts = artifacts;
                        }
                        break;
                    }
                case 1000:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        Response response = Read(instance.response, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (response != null)
                        {
                            instance.response = response;
                        }
                        break;
                    }
                default:
                    reader.SkipField();
                    break;
            }
        }

        if (instance == null)
        {
            instance = new ArtifactBidList();
            ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// Encodes a Recruit; the heroes list uses the packed encoding, in which all values share a
    /// single length-delimited field.
    /// </summary>
    private static void Write(Recruit instance, ProtoWriter writer)
    {
        if (instance.GetType() != typeof(Recruit))
        {
            ThrowUnexpectedSubtype(typeof(Recruit), instance.GetType());
        }

        if (instance.id != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(instance.id, writer);
        }

        List<int> heroes = instance.heroes;
        if (heroes != null)
        {
            // A non-null list always writes the packed header, so an empty list is sent as a
            // zero-length field and reads back as an empty list rather than null.
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken packedToken = ProtoWriter.StartSubItem(heroes, writer);
            // SetPackedField marks tag 2 as packed, so the per-value WriteFieldHeader calls in the
            // loop emit only the varint values without repeating the header. For example, heroes
            // [3, 7] becomes one tag-2 header, a length of 2, then the bytes 3 and 7.
            ProtoWriter.SetPackedField(2, writer);
            foreach (int hero in heroes)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(hero, writer);
            }
            ProtoWriter.EndSubItem(packedToken, writer);
        }

        // hireAt is a 64-bit varint and is omitted when zero.
        if (instance.hireAt != 0L)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt64(instance.hireAt, writer);
        }

        Response response = instance.response;
        if (response != null)
        {
            ProtoWriter.WriteFieldHeader(1000, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(response, writer);
            Write(response, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Decodes a Recruit, accepting heroes in either packed or unpacked form.
    /// </summary>
    private static Recruit Read(Recruit instance, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (instance == null)
            {
                instance = new Recruit();
                ProtoReader.NoteObject(instance, reader);
            }

            switch (field)
            {
                case 1:
                    instance.id = reader.ReadInt32();
                    break;
                case 2:
                    {
                        List<int> heroes = instance.heroes;
                        bool created = heroes == null;
                        if (created)
                        {
                            heroes = new List<int>();
                        }
                        // A wire type other than String means the values are unpacked, each value
                        // with its own varint header, so consecutive tag-2 headers are consumed
                        // one value at a time.
                        if (reader.WireType != WireType.String)
                        {
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                heroes.Add(reader.ReadInt32());
                            } while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            SubItemToken packedToken = ProtoReader.StartSubItem(reader);
                            // In the packed form HasSubValue keeps returning true until the
                            // sub-item's length is used up, so every value in the block is added.
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                heroes.Add(reader.ReadInt32());
                            }
                            ProtoReader.EndSubItem(packedToken, reader);
                        }
                        // As with message lists, the list is assigned only when created here;
                        // values from a repeated tag-2 field are appended to the same list.
                        if (created)
                        {
                            instance.heroes = heroes;
                        }
                        break;
                    }
                case 3:
                    instance.hireAt = reader.ReadInt64();
                    break;
                case 1000:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        Response response = Read(instance.response, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (response != null)
                        {
                            instance.response = response;
                        }
                        break;
                    }
                default:
                    reader.SkipField();
                    break;
            }
        }

        // An empty message still yields a new registered Recruit.
        if (instance == null)
        {
            instance = new Recruit();
            ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// Encodes a RecruitList as one tag-1 nested message per recruit, followed by the optional
    /// Response.
    /// </summary>
    private static void Write(RecruitList instance, ProtoWriter writer)
    {
        if (instance.GetType() != typeof(RecruitList))
        {
            ThrowUnexpectedSubtype(typeof(RecruitList), instance.GetType());
        }

        List<Recruit> recruits = instance.recruits;
        if (recruits != null)
        {
            foreach (Recruit recruit in recruits)
            {
                // Each Recruit is length-delimited so the reader can bound it with StartSubItem
                // before calling the Recruit Read overload.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(recruit, writer);
                Write(recruit, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }

        Response response = instance.response;
        if (response != null)
        {
            ProtoWriter.WriteFieldHeader(1000, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(response, writer);
            Write(response, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Decodes a RecruitList, appending each tag-1 Recruit to the list and merging the tag-1000
    /// Response.
    /// </summary>
    private static RecruitList Read(RecruitList instance, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (instance == null)
            {
                instance = new RecruitList();
                ProtoReader.NoteObject(instance, reader);
            }

            switch (field)
            {
                case 1:
                    {
                        List<Recruit> recruits = instance.recruits;
                        bool created = recruits == null;
                        if (created)
                        {
                            recruits = new List<Recruit>();
                        }
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Starting from null gives each recruit its own instance, including
                            // its own heroes list.
                            Recruit item = Read((Recruit)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            recruits.Add(item);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        if (created)
                        {
                            instance.recruits = recruits;
                        }
                        break;
                    }
                case 1000:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        Response response = Read(instance.response, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (response != null)
                        {
                            instance.response = response;
                        }
                        break;
                    }
                default:
                    reader.SkipField();
                    break;
            }
        }

        // With no fields present, an empty RecruitList is still returned rather than null.
        if (instance == null)
        {
            instance = new RecruitList();
            ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// Encodes a Trade: id and hero as 32-bit varints, the trade list as packed tag-2 values,
    /// tradeAt as a 64-bit varint, then the optional Response.
    /// </summary>
    private static void Write(Trade instance, ProtoWriter writer)
    {
        // Only the exact Trade type is accepted here.
        if (instance.GetType() != typeof(Trade))
        {
            ThrowUnexpectedSubtype(typeof(Trade), instance.GetType());
        }

        if (instance.id != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(instance.id, writer);
        }

        List<int> trade = instance.trade;
        if (trade != null)
        {
            // As with heroes, a non-null trade list always writes the packed header, so an empty
            // list becomes a zero-length field.
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken packedToken = ProtoWriter.StartSubItem(trade, writer);
            // After SetPackedField, the per-value WriteFieldHeader calls below add no headers,
            // leaving just a run of varints inside the length-delimited block.
            ProtoWriter.SetPackedField(2, writer);
            foreach (int value in trade)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(value, writer);
            }
            ProtoWriter.EndSubItem(packedToken, writer);
        }

        if (instance.hero != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(instance.hero, writer);
        }
        // tradeAt is compared with 0L and omitted when zero.
        if (instance.tradeAt != 0L)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt64(instance.tradeAt, writer);
        }

        Response response = instance.response;
        if (response != null)
        {
            // The Response always goes under tag 1000, as in every other writer here, so the same
            // Read overload can decode it for any of these types.
            ProtoWriter.WriteFieldHeader(1000, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(response, writer);
            Write(response, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
}

#pragma warning restore CS1591
#pragma warning restore CS0612
#pragma warning restore CS3021
#pragma warning restore IDE1006
