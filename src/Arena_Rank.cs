/*
 * Requests the top 100 arena ranks, keeps the reply and shows it ten entries per page. The next
 * and previous calls clamp the page between 1 and the page count before refilling the rank items.
 */
using UnityEngine;

public class Arena_Rank : MonoBehaviour 
{
	public Arena_RankItem[] rankItems;
	public UILabel lbl_pagenum;

	Log_ProtoBuf_Data.PvpRankList curData;

	int curPage = 1;		// 현재 보고있는 페이지
	int maxPage = 1;		// 최대 페이지

	public void SetData()
	{
		curPage = 1;
		maxPage = 1;
		LogNetworkController.instance.GetArenaRank(1, 100, Response_ArenaRank);
	}

	private void Response_ArenaRank(Log_ProtoBuf_Data.PvpRankList data)
	{
		if(data.response.result == 0)
		{
			curData = data;

			// The page count rounds up, e.g. 95 ranks gives 9 full pages plus 1, so 10.
			maxPage = curData.ranks.Count % 10 > 0 ? curData.ranks.Count / 10 + 1 : curData.ranks.Count / 10;
		}

		BuildItems(1);
	}

	private void BuildItems(int page)
	{
		// 0 보다 낮은페이지로는 못감
		if(page < 1)
		{
			page = 1;
		}
		// 마지막 페이지 이상 갈 수 없음
		else if(page > maxPage)
		{
			page = maxPage;
		}

		curPage = page;

		lbl_pagenum.text = string.Format("{0:N0} / {1:N0}", curPage, maxPage);

		int ranking = (page-1) * 10;
		foreach(var item in rankItems)
		{
			item.Blank();

			// Each item is blanked first, so slots past the last rank stay empty.
			if(curData != null && curData.ranks.Count > 0 && ranking < curData.ranks.Count)
			{
				item.Set(curData.ranks[ranking]);
			}
			++ranking;
		}
	}

	public void RankPage_Next()
	{
		BuildItems(curPage + 1);
	}

	public void RankPage_Prev()
	{
		BuildItems(curPage - 1);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
}
