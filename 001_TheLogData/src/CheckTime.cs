using System.Collections;
using UnityEngine;

/// <summary>
/// Keeps the local timeline fresh once the game has booted: every CHECK_INTERVAL seconds it asks
/// the TimeLineManager to check its auto refresh. That check sends a refresh only when 10 seconds
/// have passed since the last one and no adventure is running, and its answer also refreshes RP
/// and the player data.
/// </summary>
public class CheckTime : MonoBehaviour
{
	private const float CHECK_INTERVAL = 1f;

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
		}
	}
}
