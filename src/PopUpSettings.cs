using UnityEngine;

/// <summary>
/// The settings popup. Other popups close it before they open, so the two never stack.
/// </summary>
public class PopUpSettings : PopUpPanel
{
	public UISprite sprBg;

	void Awake()
	{
		sprBg.alpha = 0f;
	}

	public override void Open_Panel()
	{
		base.Open_Panel();
		sprBg.alpha = 1f;
	}

	public override void Close_Panel(bool isEffect = true)
	{
		base.Close_Panel(isEffect);
		sprBg.alpha = 0f;
	}
}
