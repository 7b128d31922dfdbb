/*
 * Drives the loading screen: it waits for the version check to pass, applies the client's
 * language, then mirrors the CSV data manager's load step onto a progress slider and label until
 * it loads the next scene. Start polls VersionCheck every half second and hands off to LoadStart
 * exactly once. Loading then polls CSVDataManager.LoadStep on the same half-second rhythm. Error
 * and quit handlers are public so UI or network code can call them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DataLoadScene : MonoBehaviour
{
	public UISlider loadSlider;
	public UILabel lab_loadProgress;
	public UIPanel panel_Quit;
	public UILabel lbl_popupdesc;

	// Use this for initialization
	IEnumerator Start ()
	{
		// Retries the version check every 0.5 s until it passes; LoadStart runs only after that,
		// so data loading never begins on a failed check.
		while(true)
		{
			if (Singleton<VersionCheck>.instance.Check())
			{
				LoadStart();
				break;
			}
			yield return new WaitForSeconds(0.5F);
		}
	}	
	
	private void LoadStart()
	{
		Singleton<LocalizeSystem>.instance.ChangeLanguage(Singleton<ClientInfo>.instance.GetLanguage());
		StartCoroutine(Loading());
	}
	
	/// <summary>
	/// Maps each load step to a progress value; any step not listed leaves the bar where it was and
	/// keeps polling.
	/// </summary>
	IEnumerator Loading ()
	{
		loadSlider.value = 0;
		int maxTableCount = Singleton<CSVDataManager>.instance.GetTableCount();
		float slidervalue = 0;

		while (true)
		{
			switch (Singleton<CSVDataManager>.instance.LoadStep)
			{
			// This step only re-applies the client language; the bar is not moved.
			case -1001:
				Singleton<LocalizeSystem>.instance.ChangeLanguage(Singleton<ClientInfo>.instance.GetLanguage());
				break;
			case 1:
				// 처리 중
				slidervalue += 0.8f * (0.5f * Time.deltaTime);
				if (slidervalue > 0.8f)
					slidervalue = 0.8f;
				lab_loadProgress.text = string.Format("{0}%", (slidervalue * 100).ToString("f0"));
				break;
			case 2:
				slidervalue = 0.8f;
				lab_loadProgress.text = string.Format("{0}%", (slidervalue * 100).ToString("f0"));
				break;
			case 4:
				// 완료
				slidervalue = 1;
				loadSlider.value = slidervalue;
				lab_loadProgress.text = string.Format("{0}%", (slidervalue * 100).ToString("f0"));
				// Loads build index 1 asynchronously and ends the coroutine so nothing polls the
				// load step afterwards.
				SceneManager.LoadSceneAsync(1);
				yield break;
			default:
				break;
			}
			
			loadSlider.value = slidervalue;
			yield return new WaitForSeconds(0.5F);
		}
	}	

	public void Response_ErrorCallback(string error)
	{							
		// Shows the localized network-check message by making the quit panel fully opaque; the
		// error text passed in is not displayed.
		lbl_popupdesc.text = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Error_NetworkCheck");
		panel_Quit.alpha = 1;
	}
		
	private void ResponseGoUpdate()
	{
	}

	public void GameQuit()
	{
		Application.Quit();
	}
}
