/*
 * Timeline entry holding the share, social, like and attack buttons. Blank turns them all off.
 * Show turns on the group chosen by a flag and then shows the entry. The like count label and the
 * like button's tint come from a list of user ids, and the tint marks whether the current user is
 * in that list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TLObj_Etc : TimelineObject
{
	public enum BUTTONFLAG
	{
		share = 0,
		like,
		attack
	}

	public UIButton btn_share;

	public UIButton btn_facebook;

	public UIButton btn_instagram;

	public UIButton btn_twitter;

	public UIButton btn_like;

	public UIButton btn_attack;

	public UILabel str_like;

	private void Awake()
	{
		// Pointing the like button's tween target at its child sprite makes the color values set
		// in ControlLikeSprite apply to that sprite.
		UISprite componentInChildren = this.btn_like.gameObject.GetComponentInChildren<UISprite>();
		if (componentInChildren != null)
		{
			this.btn_like.tweenTarget = componentInChildren.gameObject;
		}
	}

	public override void Blank()
	{
		base.Blank();
		this.btn_share.gameObject.SetActive(false);
		this.btn_facebook.gameObject.SetActive(false);
		this.btn_instagram.gameObject.SetActive(false);
		this.btn_twitter.gameObject.SetActive(false);
		this.btn_like.gameObject.SetActive(false);
		this.btn_attack.gameObject.SetActive(false);
	}

	public void Show(BUTTONFLAG flag, bool shareworld = false)
	{
		switch (flag)
		{
		case BUTTONFLAG.share:
			this.btn_share.gameObject.SetActive(true);
			this.btn_facebook.gameObject.SetActive(true);
			this.btn_instagram.gameObject.SetActive(true);
			this.btn_twitter.gameObject.SetActive(true);
			Show();
			break;
		case BUTTONFLAG.like:
			this.btn_like.gameObject.SetActive(true);
			Show();
			break;
		case BUTTONFLAG.attack:
			this.btn_attack.gameObject.SetActive(true);
			Show();
			break;
		}
		// This runs for every flag, so the share button's final state depends only on shareworld.
		// For example, Show(like) with shareworld false also turns the share button on.
		if (shareworld)
		{
			this.btn_share.gameObject.SetActive(false);
		}
		else
		{
			this.btn_share.gameObject.SetActive(true);
		}
	}

	public void SetLikeCount(List<int> list)
	{
		if (list == null)
		{
			this.str_like.text = "0";
		}
		else
		{
			// The count is the number of ids in the list, formatted with group separators, so 1200
			// likers show as "1,200".
			this.str_like.text = list.Count.ToString("N0");
		}
		ControlLikeSprite(list);
	}

	/// <summary>
	/// The like button turns red when the current user's id is in the list and white otherwise, and
	/// a null list also gives white. All three button states get the same color, so hovering or
	/// pressing does not change it.
	/// </summary>
	public void ControlLikeSprite(List<int> list)
	{
		Color32 color;
		if (list == null)
		{
			color = Color.white;
		}
		else
		{
			color = (list.Contains(Singleton<TheLog_DataManager>.instance.Data_UserInfo.id.Value) ? new Color32(255, 67, 67, byte.MaxValue) : new Color32(255, 255, 255, byte.MaxValue));
		}
		this.btn_like.defaultColor = color;
		this.btn_like.hover = color;
		this.btn_like.pressed = color;
	}
}
