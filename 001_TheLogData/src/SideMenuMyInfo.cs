using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The side menu's player info page: a row of tab buttons over one MyInfoItem_View per tab. ALL
/// shows the team-wide totals, BATTLE, TRADE and EXPLORE one row per hero for that stat. Only the
/// chosen tab's view is active, and it re-reads the player's data each time it is shown.
/// </summary>
public class SideMenuMyInfo : MonoBehaviour
{
	/// <summary>
	/// The order matters: MyInfoItem_View maps BATTLE to EXPLORE onto its stat types by
	/// subtracting one.
	/// </summary>
	public enum Tab
	{
		ALL,
		BATTLE,
		TRADE,
		EXPLORE
	}

	/// <summary>
	/// Indexed by Tab.
	/// </summary>
	public UIButton[] btn_tabs;
	public MyInfoItem_View[] views;

	private Tab curTab = Tab.ALL;
	private bool started = false;

	void Awake()
	{
		for (int i = 0; i < btn_tabs.Length; i++)
		{
			QualalinLibrary.AddOnClickEvent(this, btn_tabs[i], "SelectTab", i, typeof(int));
		}
	}

	/// <summary>
	/// The first fill waits for Start, so the stat views have built their rows in Awake.
	/// </summary>
	void Start()
	{
		started = true;
		SelectTab((int)Tab.ALL);
	}

	/// <summary>
	/// Coming back to the page keeps the last tab and refreshes it, since teams and heroes may have
	/// changed meanwhile.
	/// </summary>
	void OnEnable()
	{
		if (started)
		{
			SelectTab((int)curTab);
		}
	}

	private void SelectTab(int tab)
	{
		curTab = (Tab)tab;

		for (int i = 0; i < btn_tabs.Length; i++)
		{
			UIToggle toggle = btn_tabs[i].GetComponent<UIToggle>();
			if (toggle != null)
			{
				toggle.Set(i == tab, false);
			}
		}

		for (int i = 0; i < views.Length; i++)
		{
			bool show = (views[i].type == curTab);
			views[i].gameObject.SetActive(show);

			if (show)
			{
				Refresh(views[i]);
			}
		}
	}

	private void Refresh(MyInfoItem_View view)
	{
		if (view.type == Tab.ALL)
		{
			view.RefreshEtcData();
		}
		else
		{
			// A copy, because the view sorts the list it is given.
			List<TheLogData.Hero> heroes = new List<TheLogData.Hero>(TheLog_DataManager.instance.Data_HeroList.HeroDic.Values);
			view.RefreshStatData(heroes);
		}
	}
}
