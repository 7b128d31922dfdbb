/*
 * Shows one season treasure icon by sprite name, and dims the root sprite to half opacity when
 * disabled or restores it to full.
 */
using UnityEngine;

public class SeasonTreasure : MonoBehaviour
{
	public UISprite sprRoot;

	public UISprite sprIcon;

	public void SetTreasure(string iconName)
	{
		this.sprIcon.spriteName = iconName;
	}

	public void Enable()
	{
		this.sprRoot.alpha = 1f;
	}

	public void Disable()
	{
		this.sprRoot.alpha = 0.5f;
	}
}
