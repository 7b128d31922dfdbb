using UnityEngine;
using System.Collections.Generic;
using TheLogData;

/// <summary>
/// Lists the player's heroes as HeroItems and passes a tapped hero on to the screen it serves,
/// chosen by ItemType: the hero detail view or the fire list (Hero), the hero trade (Upgrade), or
/// the team editor (Team, Arena). The screens mark and unmark heroes through SelectHeroItem(uid,
/// color) and DeselectHeroItem; selectIDs keeps the marked uids so a rebind keeps the marks.
/// </summary>
public class UI_HeroList : DataPanel_Base
{
	public HeroItemType ItemType;

	public HeroItem itemPrefab;
	public UITable parentTable;
	public UIScrollView scrollView;

	public HeroFireList hfl;
	public HeroSelectView hsv;
	public TradeSelectView tradeSelectView;
	public PopUpTeamDetail teamDetail;

	public List<int> selectIDs = new List<int>();

	/// <summary>
	/// Items are reused between binds; those without a hero are deactivated so the table skips
	/// them.
	/// </summary>
	private List<HeroItem> items = new List<HeroItem>();
	private Dictionary<int, HeroItem> dicItems = new Dictionary<int, HeroItem>();
	private Dictionary<int, HeroItem.SlotColor> selectColors = new Dictionary<int, HeroItem.SlotColor>();

	/// <summary>
	/// -1 lists every hero; a team id lists only that team's heroes.
	/// </summary>
	private int bindTeamId = -1;

	private HeroList curData;
	private int listedCount = -1;

	void OnEnable()
	{
		curData = Singleton<TheLog_DataManager>.instance.Data_HeroList;
		curData.onSettingHero += OnSettingHero;

		DataBind();
	}

	void OnDisable()
	{
		if (curData != null)
		{
			curData.onSettingHero -= OnSettingHero;
			curData = null;
		}
	}

	public override void DataBind()
	{
		List<Hero> heroes = new List<Hero>();
		foreach (Hero hero in Singleton<TheLog_DataManager>.instance.Data_HeroList.HeroDic.Values)
		{
			if (bindTeamId == -1 || hero.teamid.Value == bindTeamId)
			{
				heroes.Add(hero);
			}
		}

		// Marks of heroes that are gone (fired, traded away) or no longer listed are dropped.
		selectIDs.RemoveAll(uid => !heroes.Exists(h => h.UID.Value == uid));

		while (items.Count < heroes.Count)
		{
			HeroItem newItem = Instantiate(itemPrefab) as HeroItem;
			newItem.transform.parent = parentTable.transform;
			newItem.transform.localScale = new Vector3(1f, 1f, 1f);
			newItem.transform.localPosition = new Vector3(0f, 0f, 0f);
			items.Add(newItem);
		}

		dicItems.Clear();
		for (int i = 0; i < items.Count; ++i)
		{
			HeroItem item = items[i];
			if (i < heroes.Count)
			{
				// The team editor shows each hero's cost against the team's cost limit.
				item.SettingItem(this, heroes[i], ItemType == HeroItemType.Team);
				item.gameObject.SetActive(true);
				dicItems[item.UID] = item;

				if (selectIDs.Contains(item.UID))
				{
					item.Select(GetSelectColor(item.UID));
				}
				else if (item.isSelected)
				{
					ClearSelection(item);
				}
			}
			else
			{
				if (item.isSelected)
					item.Deselect();
				item.SettingItem(this, null);
				item.gameObject.SetActive(false);
			}
		}

		parentTable.repositionNow = true;
		// The view goes back to the top only when the list changed length, so a refresh of one
		// hero's data does not lose the player's scroll position.
		if (listedCount != heroes.Count)
		{
			listedCount = heroes.Count;
			scrollView.ResetPosition();
		}
	}

	/// <summary>
	/// Binds the team editor's list. The heroes of the team being edited start marked; with -1
	/// (a docked team) every hero is listed so heroes can be added, otherwise only the team's own.
	/// </summary>
	public void TeamDataBind(int teamId)
	{
		bindTeamId = teamId;

		selectIDs.Clear();
		selectColors.Clear();

		Team team = teamDetail.CurTeam;
		if (team != null)
		{
			for (int i = 0; i < team.heroID_Array.Length; ++i)
			{
				int uid = team.heroID_Array[i].Value;
				if (uid != -1)
				{
					selectIDs.Add(uid);
					selectColors[uid] = HeroItem.SlotColor.select_color;
				}
			}
		}

		DataBind();
	}

	/// <summary>
	/// A tap (or, in the Hero list, a long press) on an item. What it means depends on the screen
	/// the list serves; that screen decides and marks the item back through SelectHeroItem(uid,
	/// color) or DeselectHeroItem.
	/// </summary>
	public void SelectHeroItem(HeroItem item)
	{
		if (item == null || item.curData == null)
			return;

		int uid = item.UID;

		switch (ItemType)
		{
			case HeroItemType.Hero:
				if (hfl.isOpen)
				{
					ToggleFireItem(uid);
				}
				else if (item.onPressTime >= 1.0f)
				{
					// A long press (HeroItem calls in once the hold passes one second) starts the
					// fire list with this hero.
					StartFireList(uid);
				}
				else
				{
					hsv.OnSelectHero(uid);
				}
				break;

			case HeroItemType.Upgrade:
				// TradeSelectView's handler is private, so it is reached by message.
				tradeSelectView.gameObject.SendMessage("OnSelectHero", uid);
				break;

			case HeroItemType.Team:
			case HeroItemType.Arena:
				// A hero in another team is drawn disabled and cannot be taken by this one.
				Team team = teamDetail.CurTeam;
				if (team != null && item.curData.teamid.Value != -1 && item.curData.teamid.Value != team.id.Value)
					return;

				teamDetail.OnSelectHero(uid);
				break;
		}
	}

	public void SelectHeroItem(int uid, HeroItem.SlotColor color)
	{
		if (uid == -1)
			return;

		if (!selectIDs.Contains(uid))
			selectIDs.Add(uid);
		selectColors[uid] = color;

		HeroItem item;
		if (dicItems.TryGetValue(uid, out item))
		{
			item.Select(color);
		}
	}

	/// <summary>
	/// Callers pass -1 for an empty slot; that and unknown uids are ignored.
	/// </summary>
	public void DeselectHeroItem(int uid)
	{
		selectIDs.Remove(uid);
		selectColors.Remove(uid);

		HeroItem item;
		if (dicItems.TryGetValue(uid, out item) && item.isSelected)
		{
			ClearSelection(item);
		}
	}

	public void DeselectAllItem()
	{
		selectIDs.Clear();
		selectColors.Clear();

		foreach (HeroItem item in dicItems.Values)
		{
			if (item.isSelected)
				ClearSelection(item);
		}
	}

	/// <summary>
	/// Deselect paints the base slot colour. In the Hero list a hero's team does not change
	/// through selection, so its team look (disabled colour, team marker) is put back. In the team
	/// editor the team is what changes, and the caller updates the hero's team only after
	/// deselecting, so the base colour stays until the next bind.
	/// </summary>
	private void ClearSelection(HeroItem item)
	{
		item.Deselect();
		if (ItemType == HeroItemType.Hero)
			item.ControlCheckMark();
	}

	private HeroItem.SlotColor GetSelectColor(int uid)
	{
		HeroItem.SlotColor color;
		if (selectColors.TryGetValue(uid, out color))
			return color;
		return HeroItem.SlotColor.select_color;
	}

	/// <summary>
	/// Opening the fire list clears every mark, so the detail view is closed first and the hero is
	/// marked after it has been added.
	/// </summary>
	private void StartFireList(int uid)
	{
		if (!CheckFireable(uid))
			return;

		if (hsv.isOpen)
			hsv.Request_Close();

		hfl.AddId(uid);
		SelectHeroItem(uid, HeroItem.SlotColor.red_color);
	}

	/// <summary>
	/// While the fire list is open a tap adds the hero to it or takes it back out. Removing the
	/// last one closes the list, which clears the marks and rebinds.
	/// </summary>
	private void ToggleFireItem(int uid)
	{
		if (hfl.fireIdList.Contains(uid))
		{
			DeselectHeroItem(uid);
			hfl.RemoveId(uid);
		}
		else
		{
			if (!CheckFireable(uid))
				return;

			hfl.AddId(uid);
			SelectHeroItem(uid, HeroItem.SlotColor.red_color);
		}
	}

	/// <summary>
	/// Heroes in a team or locked cannot be dismissed; the player is told so.
	/// </summary>
	private bool CheckFireable(int uid)
	{
		if (Singleton<TheLog_DataManager>.instance.Data_HeroList.IsRemovable(uid))
			return true;

		DialogueParameter dp = new DialogueParameter();
		dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
		dp.spriteName = "icon_fire";
		dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_HeroNotFire");
		PopUpDialogue.instance.AddDialogueParameter(dp);
		return false;
	}

	private void OnSettingHero()
	{
		DataBind();
	}
}
