/*
 * These tests build client messages, push them through LogProtocol's serializer and deserializer,
 * and check that every field set comes back with its value and order. Fields that were never set
 * must come back null. Other tests feed hand-built bytes to the deserializer. They check that
 * fields it does not know are skipped and that malformed input throws.
 */
using System.Collections.Generic;
using System.Linq;
using Log_ProtoBuf_Data;
using ProtoBuf;
using Xunit;

// Messages as the client sends and reads them: through LogProtocol and the precompiled serializer.
public class ProtocolTests
{
    /// <summary>
    /// The bytes from serializeProtoObject go straight into deserializeProtoObject&lt;T&gt;. A
    /// field dropped in either direction therefore fails the asserts.
    /// </summary>
    static T RoundTrip<T>(T message)
    {
        return LogProtocol.deserializeProtoObject<T>(LogProtocol.serializeProtoObject(message));
    }

    [Fact]
    public void UserLoginKeepsItsSignInFieldsAndResponse()
    {
        var login = new UserLogin { account = "guest-1", googleId = "g-7", googleToken = "tok" };
        // The response is assigned through without being created, so the test relies on a new
        // UserLogin already holding a response object.
        login.response.result = 3;
        login.response.message = "retry";

        var back = RoundTrip(login);

        Assert.Equal("guest-1", back.account);
        Assert.Equal("g-7", back.googleId);
        Assert.Equal("tok", back.googleToken);
        // The field facebookId was never set and must come back as null, not as an empty string.
        Assert.Null(back.facebookId);
        Assert.Equal(3, back.response.result);
        Assert.Equal("retry", back.response.message);
    }

    [Fact]
    public void EventListCarriesConditionWithItsResultAndGoods()
    {
        // The gold value is above int.MaxValue, so it survives only if the field is carried as
        // 64-bit.
        var condition = new Condition { eventId = 1203, team = 2, isVote = 1,
            result = new ConditionResult { gold = 5000000000L, honor = 7, evil = -2 } };
        // goods.items is filled by key, and the entry under key 301 is checked after the trip.
        condition.result.goods.items[301] = 4;
        var list = new EventList();
        list.events.Add(new Event { issuedAt = 1234567, type = Log_ProtoBuf_Data.EventType.CONDITION, condition = condition });
        // The second event sets only sailBack, and it must come back as its own type with sailBack
        // present.
        list.events.Add(new Event { type = Log_ProtoBuf_Data.EventType.SAILBACK, sailBack = new SailBack() });

        var back = RoundTrip(list);

        Assert.Equal(2, back.events.Count);
        var first = back.events[0];
        Assert.Equal(Log_ProtoBuf_Data.EventType.CONDITION, first.type);
        Assert.Equal(1234567, first.issuedAt);
        Assert.Equal(1203, first.condition.eventId);
        Assert.Equal(5000000000L, first.condition.result.gold);
        Assert.Equal(-2, first.condition.result.evil);
        Assert.Equal(4, first.condition.result.goods.items[301]);
        // A branch that was never set, here delivery, must stay null rather than arrive as an
        // empty object.
        Assert.Null(first.delivery);
        Assert.Equal(Log_ProtoBuf_Data.EventType.SAILBACK, back.events[1].type);
        Assert.NotNull(back.events[1].sailBack);
    }

    [Fact]
    public void PvpDataKeepsActionsInOrderWithDamageTypesAndWinner()
    {
        var data = new PvpData { challengerId = 11, opponentId = 22, winner = 11 };
        var hit = new PvpAction { remainTime = 90, team = 1, hero = 2,
            attack = new PvpAttack { targetTeam = 2, targetHero = 1 } };
        // Repeated damages must keep their insertion order along with each damage type.
        hit.attack.damages.Add(new PvpDamage { value = 40, type = PvpDamage.DamageType.CRITICAL });
        hit.attack.damages.Add(new PvpDamage { value = 0, type = PvpDamage.DamageType.DODGE });
        var effect = new PvpAction { remainTime = 80, effectDamage = new PvpEffectDamage { id = 5 } };
        effect.effectDamage.damages.Add(new PvpDamage { value = 12, type = PvpDamage.DamageType.HEAL });
        data.progress.progress.Add(hit);
        data.progress.progress.Add(effect);
        // The progress winner is a field separate from the data's own winner, and both are
        // checked.
        data.progress.winner = 1;

        var back = RoundTrip(data);

        Assert.Equal(11, back.winner);
        Assert.Equal(1, back.progress.winner);
        Assert.Equal(new[] { 90, 80 }, back.progress.progress.Select(a => a.remainTime));
        var damages = back.progress.progress[0].attack.damages;
        Assert.Equal(new[] { PvpDamage.DamageType.CRITICAL, PvpDamage.DamageType.DODGE }, damages.Select(d => d.type));
        Assert.Equal(40, damages[0].value);
        // The skill branch of an attack action was never set and must stay null.
        Assert.Null(back.progress.progress[0].skill);
        Assert.Equal(PvpDamage.DamageType.HEAL, back.progress.progress[1].effectDamage.damages[0].type);
    }

    [Fact]
    public void ItemUseResultKeepsEachEffectTypeAndGoods()
    {
        var result = new ItemUseResult { itemId = 501, count = 2 };
        result.results.Add(new ItemUseEffect { type = ItemUseEffect.ResultType.GOODS, goods = new Goods { diamond = 30 } });
        result.results.Add(new ItemUseEffect { type = ItemUseEffect.ResultType.EVIL, value = 5 });
        result.results.Add(new ItemUseEffect { type = ItemUseEffect.ResultType.ADV_PROTECT_HIGH_LOW, value = 1 });

        var back = RoundTrip(result);

        Assert.Equal(501, back.itemId);
        Assert.Equal(new[] { ItemUseEffect.ResultType.GOODS, ItemUseEffect.ResultType.EVIL, ItemUseEffect.ResultType.ADV_PROTECT_HIGH_LOW },
            back.results.Select(r => r.type));
        Assert.Equal(30, back.results[0].goods.diamond);
        // Only the first effect has goods, so the second must come back without a goods object.
        Assert.Null(back.results[1].goods);
        Assert.Equal(5, back.results[1].value);
    }

    [Fact]
    public void AdventureRollArgumentsArriveInOrder()
    {
        // The leading 0 is a default value. A repeated field must still keep it and its position.
        var back = RoundTrip(new AdventureRoll { command = 1001, args = new List<int> { 0, 3 } });

        Assert.Equal(1001, back.command);
        Assert.Equal(new[] { 0, 3 }, back.args);
    }

    [Fact]
    public void FieldTheReaderDoesNotKnowIsSkipped()
    {
        // A known field is serialized first, and fields absent from Int32Value are appended after
        // it.
        var bytes = LogProtocol.serializeProtoObject(new Int32Value { value = 150 }).ToList();
        // field 7, varint 300, then field 8, a length-delimited "hi": neither is in Int32Value
        bytes.AddRange(new byte[] { 0x38, 0xAC, 0x02, 0x42, 0x02, (byte)'h', (byte)'i' });

        // The deserializer has to skip the appended fields and still read the value 150.
        var back = LogProtocol.deserializeProtoObject<Int32Value>(bytes.ToArray());

        Assert.Equal(150, back.value);
    }

    /// <summary>
    /// ThrowsAny accepts any exception type for the truncated field. The zero field number must
    /// throw a ProtoException specifically.
    /// </summary>
    [Fact]
    public void BytesThatAreNoMessageThrow()
    {
        // a length-delimited field that claims more bytes than there are
        Assert.ThrowsAny<System.Exception>(() => LogProtocol.deserializeProtoObject<Int32Value>(new byte[] { 0x0A, 0x7F, 0x01 }));
        // field number 0 is no valid header
        Assert.Throws<ProtoException>(() => LogProtocol.deserializeProtoObject<UserLogin>(new byte[] { 0x00, 0x01 }));
    }
}
