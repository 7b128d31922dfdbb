/*
 * Fills one row of the arena ranking list from a ranking entry, or clears the row to dashes when
 * there is no entry.
 */
using UnityEngine;
using Log_ProtoBuf_Data;

public class Arena_RankItem : MonoBehaviour
{
	public UILabel lbl_rank;
	public UILabel lbl_name;
	public UILabel lbl_peerage;
	public UISprite spr_tier;
	public UILabel lbl_point;	
	
	void Start ()
	{
	}
	
	void Update ()
	{
	
	}
	
	public void Set(PvpRank data)
	{
		lbl_rank.height = 18;
		lbl_rank.text = data.rank.ToString("N0");
		lbl_name.text = data.nick;
		string title = Singleton<CSVDataManager>.instance.GetTitle(data.title);
		lbl_peerage.text = title;
		spr_tier.alpha = 1f;
		arena_tierinfoTable.Row tier;
		// Ranks 1 to 10 take their tier icon from the rank rather than from the entry's tier: rank
		// 1 uses tier id 21 and rank 10 uses tier id 12.
		if(data.rank>=1 && data.rank<=10)
		{
			tier = Singleton<CSVDataManager>.instance.GetArenaTierInfo(22-data.rank);
		}
		else
		{
			tier = Singleton<CSVDataManager>.instance.GetArenaTierInfo(data.tier);
		}
		// If the tier is not found, the sprite keeps its previous name even though it was just
		// made visible.
		if(tier!=null)
		{
			spr_tier.spriteName = tier.icon;
		}
		lbl_point.text = data.score.ToString("N0");
	}
	
	public void Blank()
	{
		lbl_rank.text = "-";
		lbl_name.text = "-";
		lbl_peerage.text = "-";
		// Hides the tier icon through alpha rather than deactivating it, and Set restores the
		// alpha.
		spr_tier.alpha = 0f;
		lbl_point.text = "-";
	}
}
