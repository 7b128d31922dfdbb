/*
 * Collects a nickname and hands it to a caller chosen in OpenEditor. OpenEditor clears the input
 * and stores the target object and method name.
 */
using UnityEngine;

public class PopUpNickEditor : PopUpPanel
{
	public UISprite spr_Bg;
	public UIInput input_nick;

	private GameObject targetobj;
	private string methodname;

	void Awake()
	{
		spr_Bg.alpha = 0f;
	}

	public void OnClick_Confirm()
	{
		if(targetobj != null && methodname != string.Empty)
		{
			// SendMessage calls the named method with the typed text, and DontRequireReceiver lets
			// it pass silently when nothing answers. Because the target is cleared afterwards, a
			// later confirm without a new OpenEditor sends nothing.
			targetobj.SendMessage(methodname, input_nick.value, SendMessageOptions.DontRequireReceiver);
		}

		targetobj = null;
		methodname = string.Empty;
		Request_Close();

	}

	public void OnClick_Cancel()
	{
		Request_Close();
	}

	public void OpenEditor(GameObject target, string methodname)
	{
		input_nick.value = string.Empty;
		targetobj = target;
		this.methodname = methodname;
		Request_Open();
	}

	public override void Request_Open ()
	{
		base.Request_Open ();
		spr_Bg.alpha = 1f;
	}
	
	public override void Request_Close ()
	{
		base.Request_Close ();
		spr_Bg.alpha = 0f;
	}
}
