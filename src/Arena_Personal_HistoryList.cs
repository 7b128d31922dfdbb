/*
 * Rebuilds the arena history list. SettingData removes the existing history rows and requests the
 * list from the server. The response callback creates one row per received history under the
 * table, fills it in, then repositions the table and resets the scroll view.
 */
using UnityEngine;
using System.Collections.Generic;
using Log_ProtoBuf_Data;

public class Arena_Personal_HistoryList : MonoBehaviour {
	public GameObject itemPrefab;
	public UITable parentTable;
	public UIScrollView scrollView;

	private List<Log_ProtoBuf_Data.PvpHistory> curList = new List<Log_ProtoBuf_Data.PvpHistory>();

	public void SettingData()
	{
		curList.Clear();

		foreach(Transform obj in parentTable.transform)
		{
			if(obj.GetComponent<Arena_Personal_HistoryItem>() != null)
			{
				Destroy(obj.gameObject);
			}
		}

		LogNetworkController.instance.GetArenaHistoryList(0, Response_ArenaHistoryList);
	}

	private void Response_ArenaHistoryList(Log_ProtoBuf_Data.PvpHistoryList data)
	{
		if(data.histories == null)
		{
			return;
		}

		curList.AddRange(data.histories.ToArray());

		for(int i = 0; i < curList.Count; i++)
		{
			GameObject newObj = GameObject.Instantiate(itemPrefab) as GameObject;
			// Setting parent keeps the prefab's world transform, so local scale and position are
			// reset to put the row at 1:1 before repositionNow arranges it.
			newObj.transform.parent = parentTable.transform;
			newObj.transform.localScale = new Vector3 (1f, 1f, 1f);
			newObj.transform.localPosition = new Vector3 (0f, 0f, 0f);

			Arena_Personal_HistoryItem obj = newObj.GetComponent<Arena_Personal_HistoryItem>();
			obj.SettingData(data.histories[i]);
		}

		parentTable.repositionNow = true;
		scrollView.ResetPosition();
	}
}
