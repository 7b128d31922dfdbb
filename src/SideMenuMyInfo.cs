using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The side menu's player info page: the player's symbol, name and title, a row of tab buttons
/// over one MyInfoItem_View per tab, and the artifact collection. ALL shows the team-wide totals,
/// BATTLE, TRADE and EXPLORE one row per hero for that stat. Only the chosen tab's view is active,
/// and the page re-reads the player's data each time it opens.
/// </summary>
public class SideMenuMyInfo : PopUpPanel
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

	public UIPanel panel;
	public Symbol symbol;
	public UILabel lab_name;
	public UILabel lab_title;
	public UserArtifactViewer artifactViewer;

	/// <summary>
	/// Indexed by Tab.
	/// </summary>
	public UIButton[] btn_tabs;
	public MyInfoItem_View[] views;

	private Tab curTab = Tab.ALL;

	void Awake()
	{
		panel.alpha = 0f;

		for (int i = 0; i < btn_tabs.Length; i++)
		{
			QualalinLibrary.AddOnClickEvent(this, btn_tabs[i], "SelectTab", i, typeof(int));
		}
	}

	/// <summary>
	/// Opening again keeps the last tab and refreshes it, since teams and heroes may have changed
	/// meanwhile.
	/// </summary>
	public override void Open_Panel()
	{
		base.Open_Panel();

		panel.alpha = 1f;

		TheLogData.UserInfo user = Singleton<TheLog_DataManager>.instance.Data_UserInfo;
		symbol.SetSymbol(user.symbol_fg_id.Value, user.symbol_bg_id.Value);
		lab_name.text = user.name.Value;
		lab_title.text = user.GetTitleText();
		artifactViewer.SetAllSlots();

		SelectTab((int)curTab);
	}

	public override void Close_Panel(bool isEffect = true)
	{
		base.Close_Panel(isEffect);

		panel.alpha = 0f;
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
