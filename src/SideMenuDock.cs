using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The dock: a side popup listing the player's ships. Tapping a ship shows it in the ship detail
/// view (ShipSelectView); opened through OpenSelect, that view offers the ship to the requesting
/// team and sends the choice back to the requester.
/// </summary>
public class SideMenuDock : PopUpPanel
{
	public UIPanel panel;
	public ShipSelectView shipSelectView;

	public UIButton itemPrefab;
	public UITable table;
	public UIScrollView scrollView;

	/// <summary>
	/// Ship entries are kept and reused between openings; the ones not needed are deactivated.
	/// </summary>
	private List<UIButton> items = new List<UIButton>();
	private TheLogData.Team team;

	void Awake()
	{
		panel.alpha = 0f;
	}

	/// <summary>
	/// The side menu's dock: every ship, in browse mode, where a ship in no team can be scrapped.
	/// </summary>
	public void OpenBrowse()
	{
		OpenSelect(null, null);
	}

	/// <summary>
	/// Lists the ships the team can take: free ones and the one it already has. Ships sailing
	/// with other teams are left out, since the detail view would hand them over unchecked. The
	/// requester gets the choice as a SelectShip(int) message. With no team, every ship is listed.
	/// </summary>
	public void OpenSelect(GameObject requester, TheLogData.Team team)
	{
		shipSelectView.SetSelectMode(requester, team);
		this.team = team;

		ListShips();

		if (!isOpen)
			Request_Open();
	}

	private void ListShips()
	{
		List<TheLogData.Ship> ships = new List<TheLogData.Ship>();
		foreach (TheLogData.Ship ship in Singleton<TheLog_DataManager>.instance.Data_Ship.dicShips.Values)
		{
			if (team == null || ship.teamid == -1 || ship.teamid == team.id.Value)
			{
				ships.Add(ship);
			}
		}
		ships.Sort(new ShipComparer());

		SetItems(ships);
	}

	/// <summary>
	/// While open, the dock lists the ships again whenever they change (one scrapped or built).
	/// </summary>
	private void OnModifyShips(Dictionary<int, TheLogData.Ship> ships)
	{
		ListShips();
	}

	public override void Open_Panel()
	{
		base.Open_Panel();

		panel.alpha = 1f;
		Singleton<TheLog_DataManager>.instance.Data_Ship.onModifyData += OnModifyShips;
	}

	/// <summary>
	/// The detail view opened from the dock closes first, since the popup stack pops from the top,
	/// and goes back to browse mode so a later visit cannot select for a stale team.
	/// </summary>
	public override void Close_Panel(bool isEffect = true)
	{
		if (shipSelectView.isOpen)
			shipSelectView.Request_Close();
		shipSelectView.SetSelectMode(null, null);

		base.Close_Panel(isEffect);

		panel.alpha = 0f;
		Singleton<TheLog_DataManager>.instance.Data_Ship.onModifyData -= OnModifyShips;
	}

	private void SetItems(List<TheLogData.Ship> ships)
	{
		while (items.Count < ships.Count)
		{
			UIButton newItem = Instantiate(itemPrefab) as UIButton;
			newItem.transform.parent = table.transform;
			newItem.transform.localScale = new Vector3(1f, 1f, 1f);
			newItem.transform.localPosition = new Vector3(0f, 0f, 0f);
			items.Add(newItem);
		}

		for (int i = 0; i < items.Count; ++i)
		{
			if (i < ships.Count)
			{
				items[i].gameObject.SetActive(true);
				SetItem(items[i], ships[i]);
			}
			else
			{
				items[i].gameObject.SetActive(false);
			}
		}

		table.repositionNow = true;
		scrollView.ResetPosition();
	}

	/// <summary>
	/// An entry is a button carrying the ship icon and name; its click is rebound to the ship's
	/// uid every time it is reused.
	/// </summary>
	private void SetItem(UIButton item, TheLogData.Ship ship)
	{
		UISprite icon = item.gameObject.GetComponentInChildren<UISprite>();
		if (icon != null)
			icon.spriteName = ship.iconname;

		UILabel label = item.gameObject.GetComponentInChildren<UILabel>();
		if (label != null)
		{
			shipTable.Row data = Singleton<CSVDataManager>.instance.GetShipInfo(ship.dataid);
			label.text = data != null ? data.name : string.Empty;
		}

		item.onClick.Clear();
		EventDelegate ed = new EventDelegate(this, "OnClickShip");
		ed.parameters[0] = new EventDelegate.Parameter();
		ed.parameters[0].value = ship.uid;
		ed.parameters[0].expectedType = typeof(int);
		EventDelegate.Add(item.onClick, ed);
	}

	private void OnClickShip(int uid)
	{
		shipSelectView.ShowShipInfo(uid);
	}
}
