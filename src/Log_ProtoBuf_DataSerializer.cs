public sealed partial class Log_ProtoBuf_DataSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes one object to the protobuf-net writer `dest` by choosing a concrete `Write` overload
    /// from the integer `key`. The `object` parameter is cast back to the type tied to that key,
    /// and C# overload resolution then binds the call to the `Write` method for exactly that static
    /// type. The caller must pass a key and value that belong together, because nothing here checks
    /// the runtime type before the cast. Nothing is returned, so a key with no matching case writes
    /// nothing and reports no error.
    /// </summary>
    protected override void Serialize(int key, object value, global::ProtoBuf.ProtoWriter dest)
    {
        // Every key from 0 to 119 has a case, with no gaps, for 120 keys in all. The same numbers
        // map to the same types in `Deserialize` below. A key is only a position in this table, so
        // adding, removing or reordering a type means changing both switches in step. Otherwise a
        // value written under one key would be read back as a different type.
        switch (key)
        {
            // Keys 0 to 112 name types in `Log_ProtoBuf_Data` that are cast directly, with no null
            // guard in either method. For a class, a null `value` casts to null without error, and
            // whatever `Write` does with null then decides the outcome.
            case 0:
                // A `value` of the wrong runtime type makes the cast throw `InvalidCastException`
                // before `Write` runs. In that case nothing reaches `dest` from this call. The
                // chosen overload is fixed by the cast's static type, not by the object's actual
                // type, so a subclass instance is still written through its base type's overload.
                Write((global::Log_ProtoBuf_Data.Response)value, dest);
                break;
            case 1:
                Write((global::Log_ProtoBuf_Data.Result)value, dest);
                break;
            case 2:
                Write((global::Log_ProtoBuf_Data.Int32Value)value, dest);
                break;
            case 3:
                Write((global::Log_ProtoBuf_Data.Int64Value)value, dest);
                break;
            case 4:
                Write((global::Log_ProtoBuf_Data.StringValue)value, dest);
                break;
            case 5:
                Write((global::Log_ProtoBuf_Data.BoolValue)value, dest);
                break;
            case 6:
                Write((global::Log_ProtoBuf_Data.IntegerList)value, dest);
                break;
            case 7:
                Write((global::Log_ProtoBuf_Data.User)value, dest);
                break;
            case 8:
                Write((global::Log_ProtoBuf_Data.UserLogin)value, dest);
                break;
            case 9:
                Write((global::Log_ProtoBuf_Data.UserPlayer)value, dest);
                break;
            case 10:
                Write((global::Log_ProtoBuf_Data.Item)value, dest);
                break;
            case 11:
                Write((global::Log_ProtoBuf_Data.Artifact)value, dest);
                break;
            case 12:
                Write((global::Log_ProtoBuf_Data.UserInventory)value, dest);
                break;
            case 13:
                Write((global::Log_ProtoBuf_Data.UserHero)value, dest);
                break;
            case 14:
                Write((global::Log_ProtoBuf_Data.HeroGradeOption)value, dest);
                break;
            case 15:
                Write((global::Log_ProtoBuf_Data.HeroGradeOptions)value, dest);
                break;
            case 16:
                // The type name `HeroUpgarde` is spelled this way in the type itself, and the cast
                // must use that exact name for the overload to resolve. It sits under key 16,
                // separate from `HeroUpgradeResult` at key 17 and from that class's nested type at
                // key 113.
                Write((global::Log_ProtoBuf_Data.HeroUpgarde)value, dest);
                break;
            case 17:
                Write((global::Log_ProtoBuf_Data.HeroUpgradeResult)value, dest);
                break;
            case 18:
                Write((global::Log_ProtoBuf_Data.HeroChangeGradeOption)value, dest);
                break;
            case 19:
                Write((global::Log_ProtoBuf_Data.HeroChangeGradeOptionResult)value, dest);
                break;
            case 20:
                // Key 20, `UserHeroList`, and several later keys such as 22, 24, 45 and 47 are
                // list-named types placed right after a single-item type. They are still separate
                // keys with their own overloads, so each list is written through its own `Write`
                // and not through the item's.
                Write((global::Log_ProtoBuf_Data.UserHeroList)value, dest);
                break;
            case 21:
                Write((global::Log_ProtoBuf_Data.UserShip)value, dest);
                break;
            case 22:
                Write((global::Log_ProtoBuf_Data.UserShipList)value, dest);
                break;
            case 23:
                Write((global::Log_ProtoBuf_Data.UserTeam)value, dest);
                break;
            case 24:
                Write((global::Log_ProtoBuf_Data.UserTeamList)value, dest);
                break;
            case 25:
                Write((global::Log_ProtoBuf_Data.UserAdventure)value, dest);
                break;
            case 26:
                Write((global::Log_ProtoBuf_Data.AdventureData)value, dest);
                break;
            case 27:
                Write((global::Log_ProtoBuf_Data.AdventureBattleData)value, dest);
                break;
            case 28:
                Write((global::Log_ProtoBuf_Data.AdventureTradeData)value, dest);
                break;
            case 29:
                Write((global::Log_ProtoBuf_Data.AdventureTradeDealer)value, dest);
                break;
            case 30:
                Write((global::Log_ProtoBuf_Data.AdventureExplorationData)value, dest);
                break;
            case 31:
                Write((global::Log_ProtoBuf_Data.AdventureResult)value, dest);
                break;
            case 32:
                Write((global::Log_ProtoBuf_Data.WheelResult)value, dest);
                break;
            case 33:
                Write((global::Log_ProtoBuf_Data.Wheel)value, dest);
                break;
            case 34:
                Write((global::Log_ProtoBuf_Data.WheelSlot)value, dest);
                break;
            case 35:
                Write((global::Log_ProtoBuf_Data.SkillStatus)value, dest);
                break;
            case 36:
                Write((global::Log_ProtoBuf_Data.GeneralSkillResult)value, dest);
                break;
            case 37:
                Write((global::Log_ProtoBuf_Data.AdventureBattleResult)value, dest);
                break;
            case 38:
                Write((global::Log_ProtoBuf_Data.AdventureTradeResult)value, dest);
                break;
            case 39:
                Write((global::Log_ProtoBuf_Data.AdventureExplorationResult)value, dest);
                break;
            case 40:
                Write((global::Log_ProtoBuf_Data.AdventureExplorationField)value, dest);
                break;
            case 41:
                Write((global::Log_ProtoBuf_Data.AdventureRoll)value, dest);
                break;
            case 42:
                Write((global::Log_ProtoBuf_Data.TimelineResult)value, dest);
                break;
            case 43:
                Write((global::Log_ProtoBuf_Data.CustomDesc)value, dest);
                break;
            case 44:
                Write((global::Log_ProtoBuf_Data.TimelineEvent)value, dest);
                break;
            case 45:
                Write((global::Log_ProtoBuf_Data.TimelineEventList)value, dest);
                break;
            case 46:
                Write((global::Log_ProtoBuf_Data.ArtifactSeason)value, dest);
                break;
            case 47:
                Write((global::Log_ProtoBuf_Data.ArtifactSeasonList)value, dest);
                break;
            case 48:
                Write((global::Log_ProtoBuf_Data.ArtifactBid)value, dest);
                break;
            case 49:
                Write((global::Log_ProtoBuf_Data.ArtifactBidList)value, dest);
                break;
            case 50:
                Write((global::Log_ProtoBuf_Data.Recruit)value, dest);
                break;
            case 51:
                Write((global::Log_ProtoBuf_Data.RecruitList)value, dest);
                break;
            case 52:
                Write((global::Log_ProtoBuf_Data.Trade)value, dest);
                break;
            case 53:
                Write((global::Log_ProtoBuf_Data.TradeList)value, dest);
                break;
            case 54:
                Write((global::Log_ProtoBuf_Data.Build)value, dest);
                break;
            case 55:
                Write((global::Log_ProtoBuf_Data.BuildList)value, dest);
                break;
            case 56:
                Write((global::Log_ProtoBuf_Data.Delivery)value, dest);
                break;
            case 57:
                Write((global::Log_ProtoBuf_Data.SailBack)value, dest);
                break;
            case 58:
                Write((global::Log_ProtoBuf_Data.ConditionResult)value, dest);
                break;
            case 59:
                Write((global::Log_ProtoBuf_Data.Condition)value, dest);
                break;
            case 60:
                // `SailsummaryHero` and `SailSummaryShip` differ in the case of the letter after
                // "Sail", exactly as the two types are declared. A rename has to keep both
                // switches matching the declared names.
                Write((global::Log_ProtoBuf_Data.SailsummaryHero)value, dest);
                break;
            case 61:
                Write((global::Log_ProtoBuf_Data.SailSummaryShip)value, dest);
                break;
            case 62:
                Write((global::Log_ProtoBuf_Data.SailSummary)value, dest);
                break;
            case 63:
                Write((global::Log_ProtoBuf_Data.Event)value, dest);
                break;
            case 64:
                Write((global::Log_ProtoBuf_Data.EventList)value, dest);
                break;
            case 65:
                Write((global::Log_ProtoBuf_Data.Goods)value, dest);
                break;
            case 66:
                Write((global::Log_ProtoBuf_Data.PurchaseConditionBonus)value, dest);
                break;
            case 67:
                Write((global::Log_ProtoBuf_Data.PurchaseItem)value, dest);
                break;
            case 68:
                Write((global::Log_ProtoBuf_Data.PurchaseItemList)value, dest);
                break;
            case 69:
                Write((global::Log_ProtoBuf_Data.CouponInfo)value, dest);
                break;
            case 70:
                Write((global::Log_ProtoBuf_Data.CouponInfoList)value, dest);
                break;
            case 71:
                Write((global::Log_ProtoBuf_Data.RefreshedRp)value, dest);
                break;
            case 72:
                Write((global::Log_ProtoBuf_Data.SymbolData)value, dest);
                break;
            case 73:
                Write((global::Log_ProtoBuf_Data.ModifyTeamHeroes)value, dest);
                break;
            case 74:
                Write((global::Log_ProtoBuf_Data.ModifyTeamShip)value, dest);
                break;
            case 75:
                Write((global::Log_ProtoBuf_Data.ModifyTeamName)value, dest);
                break;
            case 76:
                Write((global::Log_ProtoBuf_Data.RecruitParam)value, dest);
                break;
            case 77:
                Write((global::Log_ProtoBuf_Data.TrainingParam)value, dest);
                break;
            case 78:
                Write((global::Log_ProtoBuf_Data.HeroSupplyParam)value, dest);
                break;
            case 79:
                Write((global::Log_ProtoBuf_Data.ShipSupplyParam)value, dest);
                break;
            case 80:
                Write((global::Log_ProtoBuf_Data.VoteParam)value, dest);
                break;
            case 81:
                Write((global::Log_ProtoBuf_Data.GetWorldTimelineParam)value, dest);
                break;
            case 82:
                Write((global::Log_ProtoBuf_Data.SendWorldTimelineParam)value, dest);
                break;
            case 83:
                Write((global::Log_ProtoBuf_Data.AdventureAgreeChanceResult)value, dest);
                break;
            case 84:
                Write((global::Log_ProtoBuf_Data.AdventureTryChanceResult)value, dest);
                break;
            case 85:
                // `ItemParm` is named this way in the type, and key 85 is paired with it
                // identically in `Deserialize`.
                Write((global::Log_ProtoBuf_Data.ItemParm)value, dest);
                break;
            case 86:
                Write((global::Log_ProtoBuf_Data.ItemUseResult)value, dest);
                break;
            case 87:
                Write((global::Log_ProtoBuf_Data.ItemUseEffect)value, dest);
                break;
            case 88:
                Write((global::Log_ProtoBuf_Data.PayloadResult)value, dest);
                break;
            case 89:
                // Key 89, `PaymentType`, is cast directly here just like the class keys, while
                // `Deserialize` treats the same key with a null guard. When writing, the caller
                // must therefore supply a non-null value of this exact type for the cast to
                // succeed.
                Write((global::Log_ProtoBuf_Data.PaymentType)value, dest);
                break;
            case 90:
                Write((global::Log_ProtoBuf_Data.ApplyPaymentParam)value, dest);
                break;
            case 91:
                Write((global::Log_ProtoBuf_Data.UserMail)value, dest);
                break;
            case 92:
                Write((global::Log_ProtoBuf_Data.UserMailList)value, dest);
                break;
            case 93:
                Write((global::Log_ProtoBuf_Data.PvpInfo)value, dest);
                break;
            case 94:
                Write((global::Log_ProtoBuf_Data.PvpHero)value, dest);
                break;
            case 95:
                Write((global::Log_ProtoBuf_Data.PvpShip)value, dest);
                break;
            case 96:
                Write((global::Log_ProtoBuf_Data.PvpTeam)value, dest);
                break;
            case 97:
                Write((global::Log_ProtoBuf_Data.PvpTeamList)value, dest);
                break;
            case 98:
                Write((global::Log_ProtoBuf_Data.PvpHistory)value, dest);
                break;
            case 99:
                Write((global::Log_ProtoBuf_Data.PvpHistoryList)value, dest);
                break;
            case 100:
                Write((global::Log_ProtoBuf_Data.PvpData)value, dest);
                break;
            case 101:
                Write((global::Log_ProtoBuf_Data.PvpDamage)value, dest);
                break;
            case 102:
                Write((global::Log_ProtoBuf_Data.PvpAction)value, dest);
                break;
            case 103:
                Write((global::Log_ProtoBuf_Data.PvpAttack)value, dest);
                break;
            case 104:
                Write((global::Log_ProtoBuf_Data.PvpSkill)value, dest);
                break;
            case 105:
                Write((global::Log_ProtoBuf_Data.PvpStatusEffect)value, dest);
                break;
            case 106:
                Write((global::Log_ProtoBuf_Data.PvpEffectDamage)value, dest);
                break;
            case 107:
                Write((global::Log_ProtoBuf_Data.PvpProgress)value, dest);
                break;
            case 108:
                Write((global::Log_ProtoBuf_Data.PvpMatchInfo)value, dest);
                break;
            case 109:
                Write((global::Log_ProtoBuf_Data.PvpReward)value, dest);
                break;
            case 110:
                Write((global::Log_ProtoBuf_Data.PvpSeason)value, dest);
                break;
            case 111:
                Write((global::Log_ProtoBuf_Data.PvpRank)value, dest);
                break;
            case 112:
                Write((global::Log_ProtoBuf_Data.PvpRankList)value, dest);
                break;
            case 113:
                // Keys 113 to 116 are types nested inside `HeroUpgradeResult`,
                // `PurchaseConditionBonus`, `ItemUseEffect` and `PvpDamage`. Nesting makes each a
                // distinct type, so each has its own key and its own `Write` overload, separate
                // from the outer type's key.
                Write((global::Log_ProtoBuf_Data.HeroUpgradeResult.HeroUpgradeType)value, dest);
                break;
            case 114:
                Write((global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType)value, dest);
                break;
            case 115:
                Write((global::Log_ProtoBuf_Data.ItemUseEffect.ResultType)value, dest);
                break;
            case 116:
                Write((global::Log_ProtoBuf_Data.PvpDamage.DamageType)value, dest);
                break;
            case 117:
                // Keys 117 to 119 are `KeyValuePair` structs pairing an `Int32` key with an
                // `Item`, an `Artifact` or another `Int32`. Casting `object` to a struct unboxes
                // it into a copy. A null `value` throws `NullReferenceException` here, and a boxed
                // pair with different type arguments throws `InvalidCastException`.
                Write((global::System.Collections.Generic.KeyValuePair<global::System.Int32, global::Log_ProtoBuf_Data.Item>)value, dest);
                break;
            case 118:
                Write((global::System.Collections.Generic.KeyValuePair<global::System.Int32, global::Log_ProtoBuf_Data.Artifact>)value, dest);
                break;
            case 119:
                // This is the last case. Any key above 119, or any negative key, leaves the switch
                // without running a case. `dest` is then untouched, and this method raises no
                // error for it.
                Write((global::System.Collections.Generic.KeyValuePair<global::System.Int32, global::System.Int32>)value, dest);
                break;
        }
    }
    /// <summary>
    /// Reads one object from the protobuf-net reader `source` and returns it as `object`, using the
    /// same key-to-type table as `Serialize`. `value` is the existing instance handed in by the
    /// caller, or null when there is none. It is passed to the matching `Read` overload together
    /// with the reader, and that overload's return value becomes this method's result. Callers
    /// should use the returned object rather than assume `value` was updated in place. For struct
    /// types the result is a fresh boxed copy, not the object passed in.
    /// </summary>
    protected override object Deserialize(int key, object value, global::ProtoBuf.ProtoReader source)
    {
        // The cases here mirror `Serialize` key for key. The difference is that a few keys need
        // special handling of a null `value` before they can cast, and unknown keys produce a
        // result instead of doing nothing.
        switch (key)
        {
            // For keys cast directly, a null `value` casts to null, so the overload receives null
            // as its existing instance. A non-null value of the wrong type throws
            // `InvalidCastException` before anything is read from `source`.
            case 0:
                // `return` sits directly inside each case, so no case falls through and none needs
                // a `break`. Whatever object `Read` yields, new or reused, is handed back
                // unchanged.
                return Read((global::Log_ProtoBuf_Data.Response)value, source);
            case 1:
                return Read((global::Log_ProtoBuf_Data.Result)value, source);
            case 2:
                return Read((global::Log_ProtoBuf_Data.Int32Value)value, source);
            case 3:
                return Read((global::Log_ProtoBuf_Data.Int64Value)value, source);
            case 4:
                return Read((global::Log_ProtoBuf_Data.StringValue)value, source);
            case 5:
                return Read((global::Log_ProtoBuf_Data.BoolValue)value, source);
            case 6:
                return Read((global::Log_ProtoBuf_Data.IntegerList)value, source);
            case 7:
                return Read((global::Log_ProtoBuf_Data.User)value, source);
            case 8:
                return Read((global::Log_ProtoBuf_Data.UserLogin)value, source);
            case 9:
                return Read((global::Log_ProtoBuf_Data.UserPlayer)value, source);
            case 10:
                return Read((global::Log_ProtoBuf_Data.Item)value, source);
            case 11:
                return Read((global::Log_ProtoBuf_Data.Artifact)value, source);
            case 12:
                return Read((global::Log_ProtoBuf_Data.UserInventory)value, source);
            case 13:
                return Read((global::Log_ProtoBuf_Data.UserHero)value, source);
            case 14:
                return Read((global::Log_ProtoBuf_Data.HeroGradeOption)value, source);
            case 15:
                return Read((global::Log_ProtoBuf_Data.HeroGradeOptions)value, source);
            case 16:
                return Read((global::Log_ProtoBuf_Data.HeroUpgarde)value, source);
            case 17:
                return Read((global::Log_ProtoBuf_Data.HeroUpgradeResult)value, source);
            case 18:
                return Read((global::Log_ProtoBuf_Data.HeroChangeGradeOption)value, source);
            case 19:
                return Read((global::Log_ProtoBuf_Data.HeroChangeGradeOptionResult)value, source);
            case 20:
                return Read((global::Log_ProtoBuf_Data.UserHeroList)value, source);
            case 21:
                return Read((global::Log_ProtoBuf_Data.UserShip)value, source);
            case 22:
                return Read((global::Log_ProtoBuf_Data.UserShipList)value, source);
            case 23:
                return Read((global::Log_ProtoBuf_Data.UserTeam)value, source);
            case 24:
                return Read((global::Log_ProtoBuf_Data.UserTeamList)value, source);
            case 25:
                return Read((global::Log_ProtoBuf_Data.UserAdventure)value, source);
            case 26:
                return Read((global::Log_ProtoBuf_Data.AdventureData)value, source);
            case 27:
                return Read((global::Log_ProtoBuf_Data.AdventureBattleData)value, source);
            case 28:
                return Read((global::Log_ProtoBuf_Data.AdventureTradeData)value, source);
            case 29:
                return Read((global::Log_ProtoBuf_Data.AdventureTradeDealer)value, source);
            case 30:
                return Read((global::Log_ProtoBuf_Data.AdventureExplorationData)value, source);
            case 31:
                return Read((global::Log_ProtoBuf_Data.AdventureResult)value, source);
            case 32:
                return Read((global::Log_ProtoBuf_Data.WheelResult)value, source);
            case 33:
                return Read((global::Log_ProtoBuf_Data.Wheel)value, source);
            case 34:
                return Read((global::Log_ProtoBuf_Data.WheelSlot)value, source);
            case 35:
                return Read((global::Log_ProtoBuf_Data.SkillStatus)value, source);
            case 36:
                return Read((global::Log_ProtoBuf_Data.GeneralSkillResult)value, source);
            case 37:
                return Read((global::Log_ProtoBuf_Data.AdventureBattleResult)value, source);
            case 38:
                return Read((global::Log_ProtoBuf_Data.AdventureTradeResult)value, source);
            case 39:
                return Read((global::Log_ProtoBuf_Data.AdventureExplorationResult)value, source);
            case 40:
                return Read((global::Log_ProtoBuf_Data.AdventureExplorationField)value, source);
            case 41:
                return Read((global::Log_ProtoBuf_Data.AdventureRoll)value, source);
            case 42:
                return Read((global::Log_ProtoBuf_Data.TimelineResult)value, source);
            case 43:
                return Read((global::Log_ProtoBuf_Data.CustomDesc)value, source);
            case 44:
                return Read((global::Log_ProtoBuf_Data.TimelineEvent)value, source);
            case 45:
                return Read((global::Log_ProtoBuf_Data.TimelineEventList)value, source);
            case 46:
                return Read((global::Log_ProtoBuf_Data.ArtifactSeason)value, source);
            case 47:
                return Read((global::Log_ProtoBuf_Data.ArtifactSeasonList)value, source);
            case 48:
                return Read((global::Log_ProtoBuf_Data.ArtifactBid)value, source);
            case 49:
                return Read((global::Log_ProtoBuf_Data.ArtifactBidList)value, source);
            case 50:
                return Read((global::Log_ProtoBuf_Data.Recruit)value, source);
            case 51:
                return Read((global::Log_ProtoBuf_Data.RecruitList)value, source);
            case 52:
                return Read((global::Log_ProtoBuf_Data.Trade)value, source);
            case 53:
                return Read((global::Log_ProtoBuf_Data.TradeList)value, source);
            case 54:
                return Read((global::Log_ProtoBuf_Data.Build)value, source);
            case 55:
                return Read((global::Log_ProtoBuf_Data.BuildList)value, source);
            case 56:
                return Read((global::Log_ProtoBuf_Data.Delivery)value, source);
            case 57:
                return Read((global::Log_ProtoBuf_Data.SailBack)value, source);
            case 58:
                return Read((global::Log_ProtoBuf_Data.ConditionResult)value, source);
            case 59:
                return Read((global::Log_ProtoBuf_Data.Condition)value, source);
            case 60:
                return Read((global::Log_ProtoBuf_Data.SailsummaryHero)value, source);
            case 61:
                return Read((global::Log_ProtoBuf_Data.SailSummaryShip)value, source);
            case 62:
                return Read((global::Log_ProtoBuf_Data.SailSummary)value, source);
            case 63:
                return Read((global::Log_ProtoBuf_Data.Event)value, source);
            case 64:
                return Read((global::Log_ProtoBuf_Data.EventList)value, source);
            case 65:
                return Read((global::Log_ProtoBuf_Data.Goods)value, source);
            case 66:
                return Read((global::Log_ProtoBuf_Data.PurchaseConditionBonus)value, source);
            case 67:
                return Read((global::Log_ProtoBuf_Data.PurchaseItem)value, source);
            case 68:
                return Read((global::Log_ProtoBuf_Data.PurchaseItemList)value, source);
            case 69:
                return Read((global::Log_ProtoBuf_Data.CouponInfo)value, source);
            case 70:
                return Read((global::Log_ProtoBuf_Data.CouponInfoList)value, source);
            case 71:
                return Read((global::Log_ProtoBuf_Data.RefreshedRp)value, source);
            case 72:
                return Read((global::Log_ProtoBuf_Data.SymbolData)value, source);
            case 73:
                return Read((global::Log_ProtoBuf_Data.ModifyTeamHeroes)value, source);
            case 74:
                return Read((global::Log_ProtoBuf_Data.ModifyTeamShip)value, source);
            case 75:
                return Read((global::Log_ProtoBuf_Data.ModifyTeamName)value, source);
            case 76:
                return Read((global::Log_ProtoBuf_Data.RecruitParam)value, source);
            case 77:
                return Read((global::Log_ProtoBuf_Data.TrainingParam)value, source);
            case 78:
                return Read((global::Log_ProtoBuf_Data.HeroSupplyParam)value, source);
            case 79:
                return Read((global::Log_ProtoBuf_Data.ShipSupplyParam)value, source);
            case 80:
                return Read((global::Log_ProtoBuf_Data.VoteParam)value, source);
            case 81:
                return Read((global::Log_ProtoBuf_Data.GetWorldTimelineParam)value, source);
            case 82:
                return Read((global::Log_ProtoBuf_Data.SendWorldTimelineParam)value, source);
            case 83:
                return Read((global::Log_ProtoBuf_Data.AdventureAgreeChanceResult)value, source);
            case 84:
                return Read((global::Log_ProtoBuf_Data.AdventureTryChanceResult)value, source);
            case 85:
                return Read((global::Log_ProtoBuf_Data.ItemParm)value, source);
            case 86:
                return Read((global::Log_ProtoBuf_Data.ItemUseResult)value, source);
            case 87:
                return Read((global::Log_ProtoBuf_Data.ItemUseEffect)value, source);
            case 88:
                return Read((global::Log_ProtoBuf_Data.PayloadResult)value, source);
            case 89:
                // Key 89 checks for null before casting. When `value` is null, it calls the
                // overload with `default(PaymentType)` instead of casting, so the cast that the
                // `Serialize` side relies on is never tried on null. A non-null `value` is cast as
                // usual. The overload chosen is the same in both branches, because the static type
                // of the argument is `PaymentType` either way.
                return value==null?Read(default(global::Log_ProtoBuf_Data.PaymentType), source):Read((global::Log_ProtoBuf_Data.PaymentType)value, source);
            case 90:
                return Read((global::Log_ProtoBuf_Data.ApplyPaymentParam)value, source);
            case 91:
                return Read((global::Log_ProtoBuf_Data.UserMail)value, source);
            case 92:
                return Read((global::Log_ProtoBuf_Data.UserMailList)value, source);
            case 93:
                return Read((global::Log_ProtoBuf_Data.PvpInfo)value, source);
            case 94:
                return Read((global::Log_ProtoBuf_Data.PvpHero)value, source);
            case 95:
                return Read((global::Log_ProtoBuf_Data.PvpShip)value, source);
            case 96:
                return Read((global::Log_ProtoBuf_Data.PvpTeam)value, source);
            case 97:
                return Read((global::Log_ProtoBuf_Data.PvpTeamList)value, source);
            case 98:
                return Read((global::Log_ProtoBuf_Data.PvpHistory)value, source);
            case 99:
                return Read((global::Log_ProtoBuf_Data.PvpHistoryList)value, source);
            case 100:
                return Read((global::Log_ProtoBuf_Data.PvpData)value, source);
            case 101:
                return Read((global::Log_ProtoBuf_Data.PvpDamage)value, source);
            case 102:
                return Read((global::Log_ProtoBuf_Data.PvpAction)value, source);
            case 103:
                return Read((global::Log_ProtoBuf_Data.PvpAttack)value, source);
            case 104:
                return Read((global::Log_ProtoBuf_Data.PvpSkill)value, source);
            case 105:
                return Read((global::Log_ProtoBuf_Data.PvpStatusEffect)value, source);
            case 106:
                return Read((global::Log_ProtoBuf_Data.PvpEffectDamage)value, source);
            case 107:
                return Read((global::Log_ProtoBuf_Data.PvpProgress)value, source);
            case 108:
                return Read((global::Log_ProtoBuf_Data.PvpMatchInfo)value, source);
            case 109:
                return Read((global::Log_ProtoBuf_Data.PvpReward)value, source);
            case 110:
                return Read((global::Log_ProtoBuf_Data.PvpSeason)value, source);
            case 111:
                return Read((global::Log_ProtoBuf_Data.PvpRank)value, source);
            case 112:
                return Read((global::Log_ProtoBuf_Data.PvpRankList)value, source);
            case 113:
                // Keys 113 to 116 use the same guard for the four nested types. A missing existing
                // value is replaced by that type's default, and the result of `Read` is boxed into
                // the returned `object`.
                return value==null?Read(default(global::Log_ProtoBuf_Data.HeroUpgradeResult.HeroUpgradeType), source):Read((global::Log_ProtoBuf_Data.HeroUpgradeResult.HeroUpgradeType)value, source);
            case 114:
                return value==null?Read(default(global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType), source):Read((global::Log_ProtoBuf_Data.PurchaseConditionBonus.ConditionType)value, source);
            case 115:
                return value==null?Read(default(global::Log_ProtoBuf_Data.ItemUseEffect.ResultType), source):Read((global::Log_ProtoBuf_Data.ItemUseEffect.ResultType)value, source);
            case 116:
                return value==null?Read(default(global::Log_ProtoBuf_Data.PvpDamage.DamageType), source):Read((global::Log_ProtoBuf_Data.PvpDamage.DamageType)value, source);
            case 117:
                // For a struct such as `KeyValuePair`, unboxing null would throw, so this guard is
                // what lets a read start without an existing pair. `default(KeyValuePair<Int32,
                // Item>)` has key 0 and a null `Item`. The overload receives that pair and returns
                // a new pair built from the stream, since a struct cannot be changed through the
                // copy it was given.
                return value==null?Read(default(global::System.Collections.Generic.KeyValuePair<global::System.Int32, global::Log_ProtoBuf_Data.Item>), source):Read((global::System.Collections.Generic.KeyValuePair<global::System.Int32, global::Log_ProtoBuf_Data.Item>)value, source);
            case 118:
                // Key 118 works the same way as key 117. The starting pair when `value` is null is
                // key 0 with a null `Artifact`, and the pair returned by `Read` is boxed back into
                // an `object` for the caller.
                return value==null?Read(default(global::System.Collections.Generic.KeyValuePair<global::System.Int32, global::Log_ProtoBuf_Data.Artifact>), source):Read((global::System.Collections.Generic.KeyValuePair<global::System.Int32, global::Log_ProtoBuf_Data.Artifact>)value, source);
            case 119:
                // For the pair of two `Int32` values, the default starting pair is key 0 and value
                // 0. As with keys 117 and 118, `value` must otherwise be a boxed pair with exactly
                // these type arguments, or the unboxing cast throws `InvalidCastException`.
                return value==null?Read(default(global::System.Collections.Generic.KeyValuePair<global::System.Int32, global::System.Int32>), source):Read((global::System.Collections.Generic.KeyValuePair<global::System.Int32, global::System.Int32>)value, source);
            // An unknown key returns null and does not touch `source`, unlike `Serialize`, which
            // simply does nothing for such a key. A caller that gets null back cannot tell an
            // unknown key apart from a `Read` overload that returned null for a known class key.
            default:
                return null;
        }
    }
}
