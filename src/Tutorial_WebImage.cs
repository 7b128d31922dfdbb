using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the help images of a dungeon mode the first time the player enters it. The images are the
/// webviewtutorial rows whose category is the mode's key, in position order, queued into the
/// PopupWebImageViewer. Once they are queued the key is remembered on the device, so they are not
/// shown again.
/// </summary>
public class Tutorial_WebImage : MonoBehaviour
{
	const string PREFS_KEY = "webtutorial_";

	public void Check_FirstTutorial(string key)
	{
		if (string.IsNullOrEmpty(key) || PlayerPrefs.HasKey(PREFS_KEY + key))
		{
			return;
		}

		List<webviewtutorialTable.Row> datas = Singleton<CSVDataManager>.instance.GetWebviewTutorialDatas();
		if (datas == null)
		{
			return;
		}

		List<webviewtutorialTable.Row> pages = datas.FindAll(x => x != null && x.category == key && !string.IsNullOrEmpty(x.url));
		if (pages.Count == 0)
		{
			return;
		}
		pages.Sort((a, b) => a.position.CompareTo(b.position));

		// Without a viewer nothing is marked as seen, so the images can still show next time.
		PopupWebImageViewer viewer = FindObjectOfType<PopupWebImageViewer>();
		if (viewer == null)
		{
			return;
		}

		foreach (webviewtutorialTable.Row page in pages)
		{
			PopupWebImageViewer.WebImageData img = new PopupWebImageViewer.WebImageData();
			img.target = page.url;
			img.link = string.Empty;
			// Help images are not notices, so the 24-hour opt-out does not apply to them.
			img.notify = false;
			viewer.AddData(img);
		}
		viewer.Open();

		PlayerPrefs.SetInt(PREFS_KEY + key, 1);
		PlayerPrefs.Save();
	}
}
