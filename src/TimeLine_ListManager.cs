using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The personal timeline list. Its rows show the entries of TimeLineManager.curLocalData newest
/// first: row 0 holds the entry at topIndex, row 1 the one before it, and so on, up to
/// maxItemCount rows. Rows are filled through TimeLineManager.BuildTimeLineItem, so a row that
/// moves to a newer entry settles the one it held (TLContent_Item.SetTimelineData), while paging
/// down to older entries settles nothing.
/// </summary>
public class TimeLine_ListManager : MonoBehaviour
{
	public TimeLineManager timeLineManager;
	public TimeLineWrapContent table;
	public UIScrollView scrollView;
	public TLContent_Item itemPrefab;
	public TimeLine_Loading topLoading;

	/// <summary>
	/// Rows kept in the list. Older entries are reached by paging down half of this at a time.
	/// </summary>
	public int maxItemCount = 20;

	List<TLContent_Item> itemList = new List<TLContent_Item>();
	int topIndex = -1;

	void Awake()
	{
		// A template left in the scene is only cloned, never shown as a row itself.
		if (itemPrefab != null && itemPrefab.gameObject.activeInHierarchy)
		{
			itemPrefab.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Entries were added (or the data is to be redrawn as it is): the rows are filled again from
	/// the newest entry and the refresh mark is taken down. When an entry not yet drawn is waiting,
	/// the view goes back to the top where it now shows.
	/// </summary>
	public void NewTimeLineData()
	{
		topLoading.ShowTimeLineLoading(false);

		// Read before the rows are filled, since drawing an entry clears its new flag.
		bool hasNew = timeLineManager.hasNewLocalTimeLineData();

		ShowFrom(DataCount() - 1);

		if (hasNew)
		{
			scrollView.ResetPosition();
		}
	}

	/// <summary>
	/// Rebuilds the list from the newest entry and puts the view back at its top.
	/// </summary>
	public void ResetPosition()
	{
		topLoading.ShowTimeLineLoading(false);

		ShowFrom(DataCount() - 1);

		table.Reposition();
		scrollView.ResetPosition();
	}

	/// <summary>
	/// Sent by CheckLoadingCollider: true when the top of the list was pulled into the trigger (ask
	/// the server for new entries), false when the bottom reached it (show older entries).
	/// </summary>
	void OnLoadingObjDetected(bool isNewRequest)
	{
		if (isNewRequest)
		{
			RequestNewTimeLine();
		}
		else
		{
			ShowOlder();
		}
	}

	void RequestNewTimeLine()
	{
		// doAction ignores the pull while an adventure runs, and nothing would take the mark down.
		if (timeLineManager.adventureManager != null && timeLineManager.adventureManager.isAdv)
		{
			return;
		}

		topLoading.ShowTimeLineLoading(true);
		timeLineManager.doAction(TimelineAction.Top);
	}

	/// <summary>
	/// Moves the rows half a page toward the oldest entry, stopping when the last row shows entry 0.
	/// </summary>
	void ShowOlder()
	{
		int bottomIndex = topIndex - (RowCount(topIndex) - 1);
		if (bottomIndex <= 0)
		{
			return;
		}

		int step = Math.Max(1, maxItemCount / 2);
		ShowFrom(Math.Max(topIndex - step, maxItemCount - 1));
	}

	/// <summary>
	/// Fills row i with the entry at newTop - i. Rows not needed, or whose entry cannot be built,
	/// are switched off so the table leaves no gap for them.
	/// </summary>
	void ShowFrom(int newTop)
	{
		topIndex = Math.Min(newTop, DataCount() - 1);
		int rows = RowCount(topIndex);

		while (itemList.Count < rows)
		{
			itemList.Add(CreateItem());
		}

		for (int i = 0; i < itemList.Count; i++)
		{
			TLContent_Item item = itemList[i];
			if (i < rows)
			{
				item.gameObject.SetActive(true);
				if (!timeLineManager.BuildTimeLineItem(ref item, topIndex - i))
				{
					item.gameObject.SetActive(false);
				}
			}
			else
			{
				item.HideItem();
				item.gameObject.SetActive(false);
			}
		}

		table.repositionNow = true;
	}

	TLContent_Item CreateItem()
	{
		TLContent_Item item = Instantiate(itemPrefab);
		item.transform.parent = table.transform;
		item.transform.localScale = new Vector3(1f, 1f, 1f);
		item.transform.localPosition = new Vector3(0f, 0f, 0f);
		item.gameObject.SetActive(true);

		// A row whose content grows or shrinks (images, vote buttons) moves the rows below it.
		item.resizeFunc = OnItemResized;
		return item;
	}

	void OnItemResized()
	{
		table.repositionNow = true;
	}

	/// <summary>
	/// Rows used when the top row shows entry top: every entry down to 0, at most maxItemCount.
	/// </summary>
	int RowCount(int top)
	{
		return Math.Max(0, Math.Min(maxItemCount, top + 1));
	}

	int DataCount()
	{
		if (timeLineManager.curLocalData == null || timeLineManager.curLocalData.dataList == null)
		{
			return 0;
		}
		return timeLineManager.curLocalData.dataList.Count;
	}
}
