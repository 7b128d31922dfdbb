/*
 * Shows one board tile: SetField copies the tile and icon sprites from a FieldData and records the
 * index, and SetBlankField shows an empty tile and sets the index to -1.
 */
using UnityEngine;

public class AdventureExplore_Field : MonoBehaviour {

    public UISprite spr_tile;
    public UISprite spr_icon;
	
    public int cur_index = -1;

    public void SetField(int index, FieldData data)
    {
        cur_index = index;
        spr_tile.spriteName = data.tile;
        spr_icon.spriteName = data.icon;
    }

    public void SetBlankField()
    {
        cur_index = -1;
        spr_tile.spriteName = "img_tile_empty";
        spr_icon.spriteName = string.Empty;
    }
}
