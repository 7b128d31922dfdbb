/*
 * Shows one arena match result. SettingData compares the winner id with the local user's id, then
 * toggles the win or lose label, shows the new score and its change, and plays the matching sound.
 * It also fills in the honor and gold rewards, and OnClick hides the panel.
 */
using UnityEngine;

public class Arena_Personal_Result : MonoBehaviour 
{
	public UILabel[] lbl_Result;
	public UILabel lbl_Score;
	public UILabel lbl_SubScore;
	public UILabel lbl_Honor;
	public UILabel lbl_Gold;

	private Arena_Personal_Audio audiofx;
	/// <summary>
	/// Finds the audio component in the scene on first use and reuses the cached reference after
	/// that.
	/// </summary>
	private Arena_Personal_Audio AudioFX
	{
		get
		{
			if(audiofx == null)
			{
				audiofx = FindObjectOfType<Arena_Personal_Audio>();
			}
			return audiofx;
		}
	}
	
	public void SettingData(Log_ProtoBuf_Data.PvpData data)
	{
		//결과 체크
		if(data.winner == Singleton<TheLog_DataManager>.instance.Data_UserInfo.id.Value) //승리
		{
			//승리점수 출력
			lbl_Result[0].gameObject.SetActive(true);
			lbl_Result[1].gameObject.SetActive(false);
			var infoDate = FindObjectOfType<Arena_Personal_Info>().curInfoData;
			// The shown score is the curInfoData score plus the winner's gain, e.g. 1200 + 25
			// shows "1,225" with "▲25".
			int totalScore = infoDate.score + data.winnerIncPoint;
			lbl_Score.text = totalScore.ToString("N0");
			lbl_SubScore.text = "▲" + data.winnerIncPoint.ToString("N0");
			AudioFX.PlayAudio("snd_arena_win");
		}
		else		//패배
		{
			//패배점수 출력
			lbl_Result[0].gameObject.SetActive(false);
			lbl_Result[1].gameObject.SetActive(true);
			var infoDate = FindObjectOfType<Arena_Personal_Info>().curInfoData;
			// On a loss the drop is subtracted instead, e.g. 1200 - 15 shows "1,185" with "▼15".
			int totalScore = infoDate.score - data.loserDecPoint;
			lbl_Score.text = totalScore.ToString("N0");
			lbl_SubScore.text = "▼" + data.loserDecPoint.ToString("N0");
			AudioFX.PlayAudio("snd_arena_lose");
		}
		
		lbl_Honor.text = data.rewardHonor.ToString();
		lbl_Gold.text = data.rewardGold.ToString();
	}
	
	public void OnClick()
	{
		gameObject.SetActive(false);
	}
	
}
