/*
 * Fills the season reward popup. The tier row from the CSV table sets every tier sprite and the
 * tier name, and the rank rate and rank are printed. The reward slots are then cleared and filled
 * in order with the title, each goods item and the gold, as long as free slots remain.
 */
using UnityEngine;

public class Arena_Pesonal_SeasonReward : MonoBehaviour 
{
	public UISprite[] spr_tier;
	public UILabel lbl_tier;
	public ItemViewerMini[] rewards;
	public UILabel lbl_rankrate;
	public UILabel lbl_rank;


	public void Setting(Log_ProtoBuf_Data.PvpReward data)
	{
		//티어 보상
		arena_tierinfoTable.Row tierData = Singleton<CSVDataManager>.instance.GetArenaTierInfo(data.tier);
		foreach(var spr in spr_tier)
		{
			spr.spriteName = tierData.icon;
		}
		lbl_tier.text = tierData.name;


		//순위
		if(data.lower > 1f)
		{
			lbl_rankrate.text = "Top Class";
		}
		else
		{
			// Values above 1 show "Top Class"; otherwise P0 prints the fraction as a whole
			// percent, so 0.05 becomes 5%.
			lbl_rankrate.text = data.lower.ToString("P0");
		}

		lbl_rank.text = data.rank.ToString("N0") + "위";

		//아이템 초기화
		foreach(var item in rewards)
		{
			item.Clear();
		}
		int itemIndex = 0;


		//칭호보상
		if(data.title != 0)
		{
			rewards[itemIndex].Map_Title(data.title);
			++itemIndex;
		}

		//아이템 보상
		if(data.goods.items != null && data.goods.items.Count > 0)
		{
			//모자라는 부분 체크

			foreach(var dataInfo in data.goods.items)
			{
				// Once every slot is used the method returns, so the remaining items and the gold
				// are not shown.
				if(itemIndex >= rewards.Length)
				{
					return;
				}
				rewards[itemIndex].Map(dataInfo.Key, dataInfo.Value);
				++itemIndex;
			}
		}
		if(itemIndex >= rewards.Length)
		{
			return;
		}

		if(data.goods.gold > 0)
		{
			rewards[itemIndex].Map(-1, true, data.goods.gold);
		}
	}
	private void OnClick()
	{
		gameObject.SetActive(false);
	}
}
