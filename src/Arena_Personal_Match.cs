/*
 * Shows the pre-battle screen for a personal arena match, with the challenger's team on one side
 * and the opponent's on the other, then starts the battle. Each hero id is looked up in the hero
 * table and turned by CharacterPartsMaker into part sprite names. Those names fill both the
 * profile card and the character figure at the same slot index. The challenger's power is summed
 * here from each hero's four stats, while the opponent's power, score and tier come ready in the
 * match data. After the intro animation starts, a coroutine waits five seconds, passes the
 * opponent id to the field object and hides this screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TheLogData;
public class Arena_Personal_Match : MonoBehaviour
{
	public UISprite challenger_ship;
	public HeroSimpleProfile[] challenger_heroes;
	public UILabel lbl_challenger_power;
	public UILabel lbl_challenger_score;
	public UILabel lbl_challenger_name;
	public UISprite spr_challengertier;
	public Character[] challenger_characters;
	
	public UISprite opponent_ship;
	public HeroSimpleProfile[] opponent_heroes;
	public UILabel lbl_opponent_power;
	public UILabel lbl_opponent_score;
	public UILabel lbl_opponent_name;
	public UISprite spr_opponenttier;
	public Character[] opponent_characters;
	
	public Animator animator;
	
	public Arena_Personal_Field arenapersonalfield;
	
	/// <summary>
	/// The challenger's tier arrives as a ready sprite name and the score as ready text, unlike the
	/// opponent's values, which are looked up and formatted below.
	/// </summary>
	public void SettingData(string challengertier,string challengerscore,Log_ProtoBuf_Data.PvpTeam challenger,Log_ProtoBuf_Data.PvpMatchInfo opponent)
	{
		shipTable.Row shipinfo;
		shipinfo = Singleton<CSVDataManager>.instance.GetShipInfo(challenger.ship.dataId);
		if(shipinfo!=null)
		{
			challenger_ship.spriteName = shipinfo.img;
		}
		else
		{
			// Fallback sprite used when the ship id is not found in the table.
			challenger_ship.spriteName = "icon_ship_basic";
		}
		int powersum = 0;
		int challengerindex=0;
		// Heroes fill slots in list order, so each slot array must be at least as long as the hero
		// list.
		foreach(Log_ProtoBuf_Data.PvpHero hero in challenger.heroes)
		{
			hero_namedTable.Row herodata = Singleton<CSVDataManager>.instance.GetHero(hero.dataId);
			
			Dictionary<Character_Parts,string> heroimg = CharacterPartsMaker(herodata);
			
			// A hero id missing from the table gives a null parts map, and that slot is shown
			// blank.
			if(heroimg==null)
			{
				challenger_heroes[challengerindex].BlankProfile();
				challenger_characters[challengerindex].SetCharacterImage(null);
			}
			else
			{
				challenger_heroes[challengerindex].SetProfile(-1,heroimg,herodata.tier,herodata.name);
				challenger_characters[challengerindex].SetCharacterImage(heroimg);
				challenger_characters[challengerindex].ResetBottomPivot();
				challenger_characters[challengerindex].ResetHorizontalPivot();
			}
			challengerindex++;
			// Every hero's stats count toward power, including a hero shown blank. Example: stats
			// of 100, 50, 30 and 20 add 200.
			powersum+=hero.bp+hero.tp+hero.ep+hero.hp;
		}
		
		lbl_challenger_name.text = challenger.nick;
		lbl_challenger_power.text = powersum.ToString("N0");
		lbl_challenger_score.text = challengerscore;
		spr_challengertier.spriteName = challengertier;
		spr_challengertier.depth = 5;
		
		
		
		shipinfo = Singleton<CSVDataManager>.instance.GetShipInfo(opponent.ship);
		if(shipinfo!=null)
		{
			opponent_ship.spriteName = shipinfo.img;
		}
		else
		{
			opponent_ship.spriteName = "icon_ship_basic";
		}
		int opponentIndex=0;
		// Opponent heroes arrive as plain hero ids, unlike the challenger's full hero records.
		foreach(int hero in opponent.heroes)
		{
			hero_namedTable.Row herodata = Singleton<CSVDataManager>.instance.GetHero(hero);
			
			Dictionary<Character_Parts,string> heroimg = CharacterPartsMaker(herodata);
			if(heroimg==null)
			{
				opponent_heroes[opponentIndex].BlankProfile();
				opponent_characters[opponentIndex].SetCharacterImage(null);
			}
			else
			{
				opponent_heroes[opponentIndex].SetProfile(-1,heroimg,herodata.tier,herodata.name);
				opponent_characters[opponentIndex].SetCharacterImage(heroimg);
				opponent_characters[opponentIndex].ResetBottomPivot();
				opponent_characters[opponentIndex].ResetHorizontalPivot();
			}
			opponentIndex++;
		}
		
		lbl_opponent_name.text = opponent.nick;
		lbl_opponent_power.text = opponent.power.ToString("N0");
		lbl_opponent_score.text = opponent.score.ToString("N0")+"pts";
		// When the opponent's tier is not found, the tier sprite keeps whatever it showed before.
		arena_tierinfoTable.Row opponenttier = Singleton<CSVDataManager>.instance.GetArenaTierInfo(opponent.tier);
		if(opponenttier!=null)
		{
			spr_opponenttier.depth = 5;
			spr_opponenttier.spriteName = opponenttier.icon;
		}
		
		animator.Play("ArenaMatch_TeamIntro");
		StartCoroutine(BattleStart(opponent.id));
	}
	
	/// <summary>
	/// Builds the sprite name of each of five body parts by adding a fixed suffix to the hero's
	/// image name; an image name "x" gives "x_head", "x_head_back", "x_top", "x_bot" and "x_etc".
	/// It returns null for a null row so callers can blank that slot.
	/// </summary>
	public Dictionary<Character_Parts,string> CharacterPartsMaker(hero_namedTable.Row rowdata)
	{
		if(rowdata==null)
		{
			return null;
		}
		Dictionary<Character_Parts,string> partsimg = new Dictionary<Character_Parts,string>();
		partsimg.Add(Character_Parts.Parts_Head,rowdata.img+"_head");
		partsimg.Add(Character_Parts.Parts_HeadBack,rowdata.img+"_head_back");
		partsimg.Add(Character_Parts.Parts_Mid,rowdata.img+"_top");
		partsimg.Add(Character_Parts.Parts_Bottom,rowdata.img+"_bot");
		partsimg.Add(Character_Parts.Parts_ETC,rowdata.img+"_etc");
		return partsimg;
	}
	
	/// <summary>
	/// The field gets the battle before this object is deactivated; deactivating it also ends this
	/// coroutine.
	/// </summary>
	IEnumerator BattleStart(int id)
	{
		yield return new WaitForSeconds(5f);
		arenapersonalfield.gameObject.SetActive(true);
		arenapersonalfield.SetBattle(id);
		gameObject.SetActive(false);
	}
}
