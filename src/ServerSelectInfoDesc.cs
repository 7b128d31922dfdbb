/*
 * Fills a description label on the server select screen. It starts with a text for when no server
 * is chosen. Each server button click then swaps in the text for that server.
 */
using UnityEngine;

public class ServerSelectInfoDesc : MonoBehaviour
{
	public UILabel lbl_desc;

	private void Start()
	{
		lbl_desc.text = Singleton<LocalizeSystem>.instance.GetSystemText("Text_ServerSelect_InfoDesc_NonSelect");
	}

	public void OnClick_ServerBtn(ClientInfo.SERVER server)
	{
		// The two live servers get localized texts and the two test servers get fixed literal
		// labels. Any other enum value leaves the previous text in place.
		switch (server)
		{
		case ClientInfo.SERVER.Global:
			lbl_desc.text = Singleton<LocalizeSystem>.instance.GetSystemText("Text_ServerSelect_InfoDesc_Global");
			break;
		case ClientInfo.SERVER.Korea:
			lbl_desc.text = Singleton<LocalizeSystem>.instance.GetSystemText("Text_ServerSelect_InfoDesc_Korea");
			break;
		case ClientInfo.SERVER.Test_Internal:
			lbl_desc.text = "Internal";
			break;
		case ClientInfo.SERVER.Test_External:
			lbl_desc.text = "External";
			break;
		}
	}
}
