/*
 * Shows or hides a popup by setting its panel's alpha after the base open or close, and numbers
 * each title item on opening.
 */
using UnityEngine;
using System.Collections.Generic;

public class PopUpTitle : PopUpPanel
{
    public UIPanel panel;
    public List<TitleItem> itemList = new List<TitleItem>();

    public override void Request_Open()
    {
        base.Request_Open();
        panel.alpha = 1;
        for(int i = 0; i < itemList.Count; i++)
        {
            // Numbering starts at one, so the first item gets 1.
            itemList[i].SetItem(i + 1);
        }
    }

    public override void Request_Close()
    {
        base.Request_Close();
        panel.alpha = 0;
    }
}
