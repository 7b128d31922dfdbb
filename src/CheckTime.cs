using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using TheLogData;

/// <summary>
/// Keeps the game's timed things going once the game has booted: every CHECK_INTERVAL seconds it
/// asks the TimeLineManager to check its auto refresh (sent only when 10 seconds have passed since
/// the last one and no adventure is running; its answer also refreshes RP and the player data),
/// and asks the server for the result of each recruit, hero trade and ship build whose time has
/// come, again after RETRY_SECONDS (lastReqTime) while its answer is awaited.
/// </summary>
public class CheckTime : MonoBehaviour
{
	private const float CHECK_INTERVAL = 1f;
	private const long RETRY_SECONDS = 5;

	private TimeLineManager tlMng;
	private Coroutine timer = null;

	private TimeLineManager TLMng
	{
		get
		{
			if (tlMng == null)
			{
				tlMng = FindObjectOfType<TimeLineManager>();
			}

			return tlMng;
		}
	}

	/// <summary>
	/// Starting again restarts the count rather than running a second timer.
	/// </summary>
	public void StartTimer()
	{
		if (timer != null)
		{
			StopCoroutine(timer);
		}

		timer = StartCoroutine(Loop_Check());
	}

	private IEnumerator Loop_Check()
	{
		while (true)
		{
			yield return new WaitForSeconds(CHECK_INTERVAL);

			if (TLMng != null)
			{
				TLMng.CheckRefreshTimeline();
			}
			CheckResults();
		}
	}

	private void CheckResults()
	{
		TheLog_DataManager dataMng = Singleton<TheLog_DataManager>.instance;
		long now = DateTime.UtcNow.Ticks;

		foreach (Client_Recruit recruit in dataMng.Data_Recruit.GetDictionay().Values.ToList())
		{
			if (IsDue(recruit.finish_time.Value, ref recruit.lastReqTime, now))
				dataMng.Request_ResultRecruit(recruit.recruit_id.Value, false);
		}

		foreach (Client_Trade trade in dataMng.Data_Trade.tradeList.ToList())
		{
			if (IsDue(trade.finishtime.Value, ref trade.lastReqTime, now))
				dataMng.Request_TradeResult(trade.id, false);
		}

		foreach (ShipBuild build in dataMng.Data_ShipBuild.dicShipBuilds.Values.ToList())
		{
			if (IsDue(build.finishtime, ref build.lastReqTime, now))
				dataMng.Request_BuildShipResult(build.uid, false);
		}
	}

	private static bool IsDue(long finishTime, ref long lastReqTime, long now)
	{
		if (finishTime > now || now - lastReqTime < RETRY_SECONDS * TimeSpan.TicksPerSecond)
			return false;

		lastReqTime = now;
		return true;
	}
}
