/*
 * Client-side model of one hero, filled from a server UserHero record and from CSV tables held by
 * CSVDataManager. ConvertHeroData is the main path: it copies the raw fields, then derives name,
 * sprite parts, enhance options, lock state, exp curve, description and level cap. Along the way
 * it fires the onUpdateParts, onUpdateEnhanceOptions and onModifyHeroLock callbacks. Whether the
 * hero is named drives each derived value: named heroes read their row from the hero table, while
 * unnamed ones decode packed numbers from the record. Most numeric and text fields sit in
 * SecureVar wrappers and are read and written through Value.
 */
using Log_ProtoBuf_Data;
using System.Collections.Generic;
using UnityEngine;

namespace TheLogData
{
	public class Hero
	{
		/// <summary>
		/// Subscribers receive the whole live parts dictionary after each change, not only the
		/// changed entry.
		/// </summary>
		public delegate void OnUpdateParts( Dictionary<Character_Parts,string> parts );
		public OnUpdateParts onUpdateParts;

		public delegate void OnUpdateEnhanceOptions( List<HeroEnhanceOption> options );
		public OnUpdateEnhanceOptions onUpdateEnhanceOptions;

		public delegate void OnModifyHeroLock( bool flag );
		public OnModifyHeroLock onModifyHeroLock; 

		/// <summary>
		/// One enhance option, copied field by field from a server HeroGradeOption by
		/// Change_Enhance_Option.
		/// </summary>
		public class HeroEnhanceOption
		{
			public int id;

			public float value;
		}


		public Attribute_Type attribute;

		public SecureVariable.SecureVar<int> UID = new SecureVariable.SecureVar<int>();
		public SecureVariable.SecureVar<int> heroid = new SecureVariable.SecureVar<int>();
		public SecureVariable.SecureVar<string> name = new SecureVariable.SecureVar<string>();
		public SecureVariable.SecureVar<string> subname = new SecureVariable.SecureVar<string>();
		public SecureVariable.SecureVar<string> desc = new SecureVariable.SecureVar<string>();
		public SecureVariable.SecureVar<int> bp = new SecureVariable.SecureVar<int>();
		public SecureVariable.SecureVar<int> tp = new SecureVariable.SecureVar<int>();
		public SecureVariable.SecureVar<int> ep = new SecureVariable.SecureVar<int>();
		public Skill skill = new Skill();
		public SecureVariable.SecureVar<int> tier = new SecureVariable.SecureVar<int>();
		public SecureVariable.SecureVar<int> exp = new SecureVariable.SecureVar<int>();
		public Exp_Type exptype;
		public SecureVariable.SecureVar<int> level = new SecureVariable.SecureVar<int>();
		public SecureVariable.SecureVar<int> teamid = new SecureVariable.SecureVar<int>();
		/// <summary>
		/// Sprite name per body slot, filled by SetCharacter through Change_CharacterParts.
		/// </summary>
		public Dictionary<Character_Parts, string> character_parts = new Dictionary<Character_Parts, string>();
		public SecureVariable.SecureVar<int> artifactBp = new SecureVariable.SecureVar<int>();
		public SecureVariable.SecureVar<int> artifactTp = new SecureVariable.SecureVar<int>();
		public SecureVariable.SecureVar<int> artifactEp = new SecureVariable.SecureVar<int>();
		public SecureVariable.SecureVar<int> cost = new SecureVariable.SecureVar<int>();
		public SecureVariable.SecureVar<int> enhance = new SecureVariable.SecureVar<int>();
		public bool locked;
		public SecureVariable.SecureVar<long> deadAt = new SecureVariable.SecureVar<long>();
		public List<HeroEnhanceOption> enhance_options = new List<HeroEnhanceOption>();
		public bool isNew = true;
		public bool isNamed;
		public bool isTrading;
		/// <summary>
		/// Cached level cap; set by ConvertHeroData and recomputed on every IsMaxLevel call.
		/// </summary>
		public int maxLv;

		/// <summary>
		/// Blank hero with UID and teamid -1, empty text, zero stats and unlocked; the lock goes
		/// through HeroLockValue rather than a plain assignment.
		/// </summary>
		public Hero()
		{
			UID.Value = -1;
			name.Value = string.Empty;
			subname.Value = string.Empty;
			desc.Value = string.Empty;
			bp.Value = 0;
			tp.Value = 0;
			ep.Value = 0;
			tier.Value = 0;
			exp.Value = 0;
			level.Value = 0;
			teamid.Value = -1;
			artifactBp.Value = 0;
			artifactTp.Value = 0;
			artifactEp.Value = 0;
			cost.Value = 0;
			enhance.Value = 0;
			deadAt.Value = 0;

			enhance_options = new List<HeroEnhanceOption>();
			HeroLockValue( false );

			isNamed = false;
			isTrading = false;
			isNew = true;
		}

		public Hero( UserHero herodata, bool isNew = true )
		{
			// Set before conversion, but ConvertHeroData overwrites it with data.teamId.
			teamid.Value = -1;
			ConvertHeroData( herodata, isNew );
		}

		public void Change_CharacterParts( Character_Parts parts, string spritename )
		{
			// Adds or replaces the sprite for the slot, then hands the full dictionary to
			// onUpdateParts.
			if( character_parts.ContainsKey( parts ) )
			{
				character_parts[parts] = spritename;
			}
			else
			{
				character_parts.Add( parts, spritename );
			}

			if( onUpdateParts != null )
			{
				onUpdateParts( character_parts );
			}
		}

		public void HeroLockValue( bool value )
		{
			locked = value;

			if( onModifyHeroLock != null )
			{
				onModifyHeroLock( locked );
			}
		}

		public bool IsMaxLevel()
		{
			// Unnamed heroes cap at 10 + 20 × tier, so tier 2 gives 50; named heroes take max_lv
			// from their hero table row. maxLv is refreshed as a side effect.
			if( false == isNamed )
			{
				maxLv = 10 + 20 * tier.Value;
				if( level.Value >= maxLv )
					return true;

				return false;
			}
			else
			{
				var herotable = Singleton<CSVDataManager>.instance.GetHero( heroid.Value );
				maxLv = herotable.max_lv;
				if( level.Value >= maxLv )
					return true;

				return false;
			}
		}

		public float GetHeroExpPercent()
		{
			// Needed exp comes from the exp table for the current level and curve, so 30 exp of
			// 120 needed gives 25. A needExp of 0 yields float Infinity, or NaN when exp is also
			// 0, rather than an exception.
			int needExp = Singleton<CSVDataManager>.instance.GetExpInfo( level.Value, exptype );
			return (float)exp.Value / needExp * 100f;
		}

		public void ConvertHeroData( UserHero data, bool isNew = false )
		{
			UID.Value		= data.id;
			heroid.Value	= data.dataId;
			bp.Value		= data.bp;
			tp.Value		= data.tp;
			ep.Value		= data.ep;
			tier.Value		= data.tier;
			// Server attribute codes are shifted down by one, except code 4, which is shifted by
			// two, so codes 3 and 4 both map to enum value 2.
			attribute		= data.attr == 4 ? (Attribute_Type)(data.attr - 2) : (Attribute_Type)(data.attr - 1);
			level.Value		= data.level;
			exp.Value		= data.exp;
			// Set before SetName and SetCharacter below, since both branch on it.
			isNamed			= !data.isUnnamed;
			isTrading		= data.isTrading;
			teamid.Value	= data.teamId;
			
			// Order matters: attribute, isNamed and heroid must already be set for SetName and
			// SetCharacter. SetName must also fill subname before the unnamed branch copies it
			// into desc.
			skill.SetSkill( data.skill );
			SetName( data.name );
			SetCharacter( data.avatar );

			artifactBp.Value = data.artifactBp;
			artifactTp.Value = data.artifactTp;
			artifactEp.Value = data.artifactEp;
			cost.Value = data.cost;
			enhance.Value = data.grade;
			deadAt.Value = data.deadAt;

			Change_Enhance_Option( data.gradOptions.options );

			// Goes through HeroLockValue so onModifyHeroLock subscribers see the server lock
			// state.
			HeroLockValue( data.locked );

			this.isNew = isNew;

			if( isNamed )
			{
				var herotable = Singleton<CSVDataManager>.instance.GetHero( heroid.Value );
				// exp_type text must match an Exp_Type member name, or Enum.Parse throws.
				exptype = (Exp_Type)System.Enum.Parse( typeof( Exp_Type ), herotable.exp_type );
				desc.Value = herotable.description;
				maxLv = herotable.max_lv;
			}
			else
			{
				// Unnamed heroes all use the type_100 curve and show their generated subname as
				// the description.
				exptype = Exp_Type.type_100;
				desc.Value = subname.Value;
				maxLv = 10 + 20 * tier.Value;
			}
		}

		/// <summary>
		/// For unnamed heroes the tens and units digits of namedata index the subname table, so 47
		/// gives parts 4 and 7, and the name is the attribute's name. For named heroes the roles
		/// swap: the attribute name becomes the subname and the hero table supplies the name.
		/// </summary>
		public void SetName( byte namedata )
		{
			if( false == isNamed )
			{
				int part1 = namedata / 10;
				int part2 = namedata % 10;
				subname.Value = Singleton<CSVDataManager>.instance.GetSubname( part1, part2 );
				name.Value = Singleton<CSVDataManager>.instance.GetAttributeName( (int)attribute + 1 );
			}
			else
			{
				subname.Value = Singleton<CSVDataManager>.instance.GetAttributeName( (int)attribute + 1 );
				name.Value = Singleton<CSVDataManager>.instance.GetHero( heroid.Value ).name;
			}
		}

		/// <summary>
		/// Same logic as the byte overload, but values above 255 are accepted, giving tens parts
		/// above 25.
		/// </summary>
		public void SetName( int namedata )
		{
			if( !isNamed )
			{
				int part1 = namedata / 10;
				int part2 = namedata % 10;
				subname.Value = Singleton<CSVDataManager>.instance.GetSubname( part1, part2 );
				name.Value = Singleton<CSVDataManager>.instance.GetAttributeName( (int)attribute + 1 );
			}
			else
			{
				subname.Value = Singleton<CSVDataManager>.instance.GetAttributeName( (int)attribute + 1 );
				name.Value = Singleton<CSVDataManager>.instance.GetHero( heroid.Value ).name;
			}
		}

		public void SetCharacter( int characterdata )
		{
			// For unnamed heroes characterdata packs three 8-bit part indices: bits 16–23 for the
			// head, 8–15 for the body and 0–7 for the lower part.
			if( false == isNamed )
			{
				int head	= ( characterdata >> 16 ) & 0xFF;
				int body	= ( characterdata >> 8 ) & 0xFF;
				int lower	= characterdata & 0xFF;

				// Indices 0–3 pick man sprites 1–4, and higher indices pick woman sprites counted
				// from 1, so 2 gives man_3 and 5 gives woman_2; the same rule holds for body and
				// lower.
				if( head <= 3 )
				{
					head++;
					Change_CharacterParts( Character_Parts.Parts_Head, "man_" + head + "_head" );
					Change_CharacterParts( Character_Parts.Parts_HeadBack, "man_" + head + "_head_back" );
				}
				else
				{
					head -= 3;
					Change_CharacterParts( Character_Parts.Parts_Head, "woman_" + head + "_head" );
					Change_CharacterParts( Character_Parts.Parts_HeadBack, "woman_" + head + "_head_back" );
				}
				if( body <= 3 )
				{
					body++;
					Change_CharacterParts( Character_Parts.Parts_Mid, "man_" + body + "_top" );
				}
				else
				{
					body -= 3;
					Change_CharacterParts( Character_Parts.Parts_Mid, "woman_" + body + "_top" );
				}
				if( lower <= 3 )
				{
					lower++;
					Change_CharacterParts( Character_Parts.Parts_Bottom, "man_" + lower + "_bot" );
				}
				else
				{
					lower -= 3;
					Change_CharacterParts( Character_Parts.Parts_Bottom, "woman_" + lower + "_bot" );
				}

				// Unnamed heroes have no extra layer, so the ETC slot is set to an empty name.
				Change_CharacterParts( Character_Parts.Parts_ETC, string.Empty );
			}
			else
			{
				// Named heroes build all five slots from the img prefix of their hero table row.
				var herotable = Singleton<CSVDataManager>.instance.GetHero( heroid.Value );
				Change_CharacterParts( Character_Parts.Parts_Head, herotable.img + "_head" );
				Change_CharacterParts( Character_Parts.Parts_HeadBack, herotable.img + "_head_back" );
				Change_CharacterParts( Character_Parts.Parts_Mid, herotable.img + "_top" );
				Change_CharacterParts( Character_Parts.Parts_Bottom, herotable.img + "_bot" );
				Change_CharacterParts( Character_Parts.Parts_ETC, herotable.img + "_etc" );
			}
		}

		public void Change_Enhance_Option( List<HeroGradeOption> datas )
		{
			// The same list instance is cleared and refilled, so anyone holding enhance_options
			// sees the new contents; subscribers get that list after the refill.
			enhance_options.Clear();
			foreach( var itr in datas )
			{
				var option = new HeroEnhanceOption();
				option.id = itr.id;
				option.value = itr.value;
				enhance_options.Add( option );
			}

			if( onUpdateEnhanceOptions != null )
			{
				onUpdateEnhanceOptions( enhance_options );
			}
		}
	}
}
