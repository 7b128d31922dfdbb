/*
 * Chooses the tile and icon sprite names for one exploration field. Type 0 (start) and type -1
 * (goal) use fixed gray sprites, and any other type reads both names from the field table by id.
 */
using UnityEngine;
using Log_ProtoBuf_Data;

public class FieldData {
    public string tile;
    public string icon;

    public bool Set(AdventureExplorationField data)
    {
        if(data.type == 0) // 시작
        {
            tile = "img_tile_gray";
            icon = "img_icon_start";
        }
        else if(data.type == -1) // 골
        {
            tile = "img_tile_gray";
            icon = "img_icon_goal";
        }
        else // 일반
        {
            adv_exploration_fieldTable.Row info = Singleton<CSVDataManager>.instance.GetAdvExploreFieldInfo(data.id);
            // With no table row the method returns false and leaves tile and icon as they were.
            if (info == null) return false;

            tile = info.icon_block;
            icon = info.icon_state;
        }
        return true;
    }
}
