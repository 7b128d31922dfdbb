using System;
using System.Collections.Generic;
using UnityEngine;
using Log_ProtoBuf_Data;

/// <summary>
/// The world timeline list: the latest posts shared by every player, one TimeLine_WorldContentItem
/// row each, in the order the server sends them. The page is asked for each time the list is
/// switched on. A row whose height changes calls ReCalculatePosition to lay the rows out again.
/// </summary>
public class TimeLine_World : MonoBehaviour
{
	public UITable table;
	public UIScrollView scrollView;
	public TimeLine_WorldContentItem itemPrefab;

	/// <summary>
	/// Posts asked for per page.
	/// </summary>
	public int requestCount = 20;

	List<TimeLine_WorldContentItem> itemList = new List<TimeLine_WorldContentItem>();

	void Awake()
	{
		// A template left in the scene is only cloned, never shown as a row itself.
		if (itemPrefab != null && itemPrefab.gameObject.activeInHierarchy)
		{
			itemPrefab.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Asks for the latest posts, issued before now. Nothing is asked before sign-in, since the
	/// request needs the account token.
	/// </summary>
	void OnEnable()
	{
		if (LogNetworkController.instance == null || string.IsNullOrEmpty(LogNetworkController.instance.accountToken))
		{
			return;
		}

		long now = QualalinLibrary.CSharpToJavaUTC(DateTime.UtcNow.Ticks);
		LogNetworkController.instance.RequestWorldTimeLineList(now, requestCount, false, Response_WorldTimeLineList);
	}

	public void ReCalculatePosition()
	{
		table.Reposition();
		scrollView.InvalidateBounds();
	}

	/// <summary>
	/// The rows are refilled from the first; rows left over from a longer page are switched off.
	/// Posts without a body are skipped.
	/// </summary>
	void Response_WorldTimeLineList(TimelineEventList data)
	{
		if (data.response.result != 0 || data.events == null)
		{
			return;
		}

		int row = 0;
		for (int i = 0; i < data.events.Count; i++)
		{
			TimelineEvent ev = data.events[i];
			if (ev == null || string.IsNullOrEmpty(ev.eventDesc))
			{
				continue;
			}

			if (itemList.Count <= row)
			{
				itemList.Add(CreateItem());
			}

			TimeLine_WorldContentItem item = itemList[row];
			item.gameObject.SetActive(true);
			// A post without battle or memo details still needs a JSON object to parse.
			string customDesc = string.IsNullOrEmpty(ev.customDesc) ? "{}" : ev.customDesc;
			item.Setting_WorldTimeline(ev, row, ev.eventDesc, customDesc);
			row++;
		}

		for (int i = row; i < itemList.Count; i++)
		{
			itemList[i].gameObject.SetActive(false);
		}

		ReCalculatePosition();
		scrollView.ResetPosition();
	}

	TimeLine_WorldContentItem CreateItem()
	{
		TimeLine_WorldContentItem item = Instantiate(itemPrefab);
		item.transform.parent = table.transform;
		item.transform.localScale = new Vector3(1f, 1f, 1f);
		item.transform.localPosition = new Vector3(0f, 0f, 0f);
		item.gameObject.SetActive(true);
		return item;
	}
}
