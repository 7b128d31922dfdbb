/*
 * Shows one wheel slot: a multiplier label for type 1, or for type 2 an item viewer showing gold,
 * else diamonds, else items, in that order. Any other type leaves the previous display as it was.
 */
using UnityEngine;
using System.Collections.Generic;
using Log_ProtoBuf_Data;

public class BigwheelReward : MonoBehaviour
{
	public ItemViewerMini item;
	public UILabel multiple;
	
	public WheelSlot curData;
	public void SetRewardData(Log_ProtoBuf_Data.WheelSlot data) {
		
		// curData is stored before the switch, so Bigwheel can read it even for a type that
		// changes nothing on screen.
		curData = data;
		
		switch ( curData.type ) {
		case 1:
			SetMultiple(curData.multi);
			break;
		case 2:
			if (curData.value.gold>0)
			{
				SetGold(curData.value.gold);
			}
			else if(curData.value.diamond>0)
			{
				SetDiamond(curData.value.diamond);
			}
			else
			{
				SetItem(curData.value.items);
			}
			break;
			
		}
	}
	
	public void SetItem(Dictionary<int,int> items)
	{
		// Every pair writes to the same viewer, so with several entries only the last one stays
		// shown, and an empty dictionary leaves the display unchanged.
		foreach(KeyValuePair<int,int> item in items)
		{
			multiple.gameObject.SetActive(false);
			this.item.gameObject.SetActive(true);
			this.item.Map_Qty(item.Key,item.Value,true);
		}
	}
	
	public void SetMultiple(int multiple)
	{
		this.multiple.gameObject.SetActive(true);
		this.item.gameObject.SetActive(false);
		this.multiple.text = string.Format("x{0}",multiple);
	}
	
	public void SetGold(long amnt)
	{
		this.multiple.gameObject.SetActive(false);
		this.item.gameObject.SetActive(true);
		item.Map(0,true,amnt);
		
	}
	
	public void SetDiamond(long amnt)
	{
		this.multiple.gameObject.SetActive(false);
		this.item.gameObject.SetActive(true);
		item.Map_Diamond(amnt);
	}
	
	public void SetDisable()
	{
		this.multiple.gameObject.SetActive(false);
		this.item.gameObject.SetActive(false);
	}
}
