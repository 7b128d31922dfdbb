using UnityEngine;
using System.Collections.Generic;
using TheLogData;

/// <summary>
/// A paper-doll figure assembled from one NGUI sprite per body part, named by the hero's parts.
/// </summary>
public class Character : MonoBehaviour
{
	public UISprite spr_HeadBack;
	public UISprite spr_Head;
	public UISprite spr_Mid;
	public UISprite spr_Bottom;
	public UISprite spr_Etc;

	/// <summary>
	/// The face effect of the hero's enhance band.
	/// </summary>
	public EnhanceFaceEffect enhanceFx;

	private UIWidget widget;

	/// <summary>
	/// The container widget that fades the figure as a whole. A figure built without one gets one
	/// added, so callers always have something to fade.
	/// </summary>
	public UIWidget Widget
	{
		get
		{
			if (widget == null)
			{
				widget = GetComponent<UIWidget>();
				if (widget == null)
				{
					widget = gameObject.AddComponent<UIWidget>();
				}
			}
			return widget;
		}
	}

	/// <summary>
	/// Shows the given parts. A missing or empty entry hides that part (unnamed heroes have no ETC
	/// sprite, and a hero's parts arrive one at a time), and a null dictionary clears the figure.
	/// </summary>
	public void SetCharacterImage(Dictionary<Character_Parts, string> parts, int tier = 0, int enhance = 0)
	{
		if (parts == null)
		{
			ClearImage();
			return;
		}

		SetPart(spr_HeadBack, parts, Character_Parts.Parts_HeadBack);
		SetPart(spr_Head, parts, Character_Parts.Parts_Head);
		SetPart(spr_Mid, parts, Character_Parts.Parts_Mid);
		SetPart(spr_Bottom, parts, Character_Parts.Parts_Bottom);
		SetPart(spr_Etc, parts, Character_Parts.Parts_ETC);

		enhanceFx.Setting(enhance);
	}

	public void ChangeEnhanceValue(int enhance)
	{
		enhanceFx.Setting(enhance);
	}

	public void ClearImage()
	{
		foreach (UISprite spr in GetParts())
		{
			spr.spriteName = string.Empty;
			spr.alpha = 0f;
		}

		enhanceFx.Setting(0);
	}

	/// <summary>
	/// Gray marks a dead or defeated hero. The flag stays on the sprites, so parts set later keep
	/// it.
	/// </summary>
	public void SetGrayScale(bool gray)
	{
		foreach (UISprite spr in GetParts())
		{
			spr.GrayScale(gray);
		}
	}

	/// <summary>
	/// Stands the figure on this object's origin: the lower edge of the bottom sprite (widgets are
	/// centred on their position) is moved to y = 0.
	/// </summary>
	public void ResetBottomPivot()
	{
		Vector3 pos = spr_Bottom.transform.localPosition;
		spr_Bottom.transform.localPosition = new Vector3(pos.x, spr_Bottom.height * 0.5f, pos.z);
	}

	/// <summary>
	/// Centres the figure horizontally on this object's origin.
	/// </summary>
	public void ResetHorizontalPivot()
	{
		Vector3 pos = spr_Bottom.transform.localPosition;
		spr_Bottom.transform.localPosition = new Vector3(0f, pos.y, pos.z);
	}

	/// <summary>
	/// The atlas size of the current bottom sprite, or null when no bottom part is shown.
	/// </summary>
	public UISpriteData GetBottomSpriteData()
	{
		if (spr_Bottom.atlas == null || string.IsNullOrEmpty(spr_Bottom.spriteName))
			return null;

		return spr_Bottom.atlas.GetSprite(spr_Bottom.spriteName);
	}

	private void SetPart(UISprite spr, Dictionary<Character_Parts, string> parts, Character_Parts key)
	{
		string spriteName;
		if (parts.TryGetValue(key, out spriteName) && !string.IsNullOrEmpty(spriteName))
		{
			spr.spriteName = spriteName;
			spr.alpha = 1f;
			// Part art differs in size between heroes, so each part takes its sprite's own size.
			spr.MakePixelPerfect();
		}
		else
		{
			spr.spriteName = string.Empty;
			spr.alpha = 0f;
		}
	}

	private UISprite[] GetParts()
	{
		return new UISprite[] { spr_HeadBack, spr_Head, spr_Mid, spr_Bottom, spr_Etc };
	}
}
