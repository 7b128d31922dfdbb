/*
 * Holds one tab's rows of hero stats or summary stats. On Awake, the battle, trade and explore
 * tabs create thirty blank stat rows in the grid, and the ALL tab creates none. RefreshStatData
 * sorts the given list in place and fills rows in that order, blanking the rest, so heroes past
 * thirty are not shown. RefreshEtcData refreshes whatever rows are in etcItemList.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class MyInfoItem_View : MonoBehaviour
{
    public SideMenuMyInfo.Tab type;
    public MyInfoItem_Stat statPrefab;
    public MyInfoItem_Etc etcPrefab;
    public UIGrid grid;

    public List<MyInfoItem_Stat> statItemList = new List<MyInfoItem_Stat>();

    public List<MyInfoItem_Etc> etcItemList = new List<MyInfoItem_Etc>();

    void Awake()
    {
        switch (type)
        {
            case SideMenuMyInfo.Tab.ALL:
                break;

            case SideMenuMyInfo.Tab.BATTLE:
            case SideMenuMyInfo.Tab.TRADE:
            case SideMenuMyInfo.Tab.EXPLORE:
                for (int i = 0; i < 30; i++)
                {
                    var statItem = Instantiate(statPrefab);
                    statItem.transform.parent = grid.transform;
                    statItem.transform.localScale = new Vector3(1, 1, 1);
                    // Subtracting one maps the tab to the row's enum, so each tab value must be
                    // one above its StatType, with Battle at 0.
                    statItem.statType = (MyInfoItem_Stat.StatType)(type - 1);
                    statItem.Empty();
                    statItemList.Add(statItem);
                }
                // Repositions once after all thirty rows exist so the grid lays them out together.
                grid.Reposition();
                break;
        }
    }

    public void RefreshEtcData()
    {
        for (int i = 0; i < etcItemList.Count; i++)
        {
            etcItemList[i].RefreshData();
        }
    }

    public void RefreshStatData(List<TheLogData.Hero> heroList)
    {
        // Sorts the caller's list itself, so the caller sees the new order afterwards.
        heroList.Sort(new TheLogData.HighTierComparer());

        for (int i = 0; i < statItemList.Count; i++)
        {
            if (i < heroList.Count)
                statItemList[i].RefreshData(heroList[i]);
            else
                statItemList[i].Empty();
        }
    }
}
