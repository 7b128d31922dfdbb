/*
 * Displays one recruit offer, chosen from the recruit item table by ID, and switches between its
 * price layout and a countdown while a recruit for it is running. The row is loaded on first use
 * of ItemInfo, which also fills the labels and grade colour. Refresh then updates the ticket count
 * and layout when the item is enabled and when the user's items change.
 */
using UnityEngine;
using Log_ProtoBuf_Data;
using TheLogData;

public class RecruitItem : MonoBehaviour 
{
	private UIButton		btn;

	public UILabel			lbl_itemName;
	public UILabel 			lbl_itemGrade;
	public UILabel			lbl_itemDescription;
	public UISprite			spr_itemIcon;
	public UILabel			lbl_itemPrice;
	public UILabel			lbl_ticketCount;
	public UISprite			spr_edge;
	public UISprite			spr_markicon;

	public RecruitSelectView	rsv;


	[HideInInspector]
	private recruititemTable.Row info;
	public recruititemTable.Row ItemInfo 
	{
		get
		{
			// The row is cached after a successful lookup, so ID must be set before the first
			// access. A missing row leaves info null, and the lookup is tried again on the next
			// access.
			if(info == null) {
				info = Singleton<CSVDataManager>.instance.GetRecruitItem(ID);
				if(info != null)
				{
					lbl_itemName.text = info.name;
					lbl_itemGrade.text = info.grade;
					lbl_itemPrice.text = info.price.ToString("N0");
					lbl_itemDescription.text = info.desc;
					spr_itemIcon.spriteName = info.iconname;
					
					byte[] convertInfo = ConvertHex.ToHexBytes(info.gradecolor);
					
					// Fewer than four bytes falls back to white. Otherwise bytes 0 to 3 are used
					// as red, green, blue and alpha.
					if(convertInfo.Length < 4){
						gradecolor = Color.white;
					}else{
						gradecolor = new Color32(convertInfo[0], convertInfo[1], convertInfo[2], convertInfo[3]);	
					}

					lbl_itemName.color = gradecolor;
					lbl_itemGrade.color = gradecolor;
					spr_edge.color = gradecolor;
					spr_markicon.color = gradecolor;
				}
			}
			return info;
		}
	}

	public int ID = -1;


	public UISprite[] buyInfoObjs;
	public UISprite[] timeInfoObjs;
	public CountdownTimer countTimer;

	private void SettingBuyInfoObjects(recruititemTable.Row rowinfo)
	{
		// A free item hides the first buy object and places the second at y 0. A priced item shows
		// both, with the second moved down to y -21.
		if(rowinfo.price <= 0)
		{
			buyInfoObjs[0].alpha = 0f;
			buyInfoObjs[1].alpha = 1f;
			buyInfoObjs[1].transform.localPosition = new Vector3(230f, 0f, 0f);
		}
		else
		{
			buyInfoObjs[0].alpha = 1f;
			buyInfoObjs[1].alpha = 1f;
			buyInfoObjs[1].transform.localPosition = new Vector3(230f, -21f, 0f);
		}
	}

	private void IsShowTimer(bool isFlag, long targetTime = 0)
	{
		if(isFlag)
		{
			// While the timer runs, all buy objects are hidden and the time objects are shown.
			for(int j=0; j<buyInfoObjs.Length; ++j)
			{
				buyInfoObjs[j].alpha = 0f;
			}

			for(int i=0; i<timeInfoObjs.Length; ++i)
			{
				timeInfoObjs[i].alpha = 1f;
			}

			countTimer.Setting(targetTime, gameObject);
		}
		else
		{
			SettingBuyInfoObjects(ItemInfo);

			for(int i=0; i<timeInfoObjs.Length; ++i)
			{
				timeInfoObjs[i].alpha = 0f;
			}
		}
	}
	
	private void TimerFinished()
	{
		IsShowTimer(false);
	}

	void Awake () 
	{
		btn = gameObject.GetComponent<UIButton>();
		EventDelegate.Add(btn.onClick, new EventDelegate(this, "OnClickRecruitItem"));
		
		// Subscribed for the object's lifetime and removed in OnDestroy, so item updates don't
		// reach a destroyed item.
		Singleton<TheLog_DataManager>.instance.Data_UserInfo.onUpdateItem += Refresh;
	}
	
	void OnDestroy ()
	{
		Singleton<TheLog_DataManager>.instance.Data_UserInfo.onUpdateItem -= Refresh;
	}
	
	void Start () 
	{
	}

	public void OnClickRecruitItem()
	{
		rsv.ShowItemInfo(this);
	}

	public SecureVariable.SecureVar<int> hasItemCount = new SecureVariable.SecureVar<int>();
	public Color32 gradecolor = Color.white; 

	void OnEnable()
	{
		Refresh();
	}
	
	public void Refresh()
	{
		if(ItemInfo != null)
		{
			hasItemCount.Value = Singleton<TheLog_DataManager>.instance.Data_UserInfo.GetItemCount(ItemInfo.ticketid);
			// Shows owned tickets against the required count, for example "2/5".
			lbl_ticketCount.text = string.Format ("{0}/{1}", hasItemCount.Value, ItemInfo.count);

			Client_Recruit recruit = Singleton<TheLog_DataManager>.instance.Data_Recruit.GetRecruit(ItemInfo.id);
			// An active recruit for this item switches to a countdown toward its finish time.
			// Otherwise the buy layout is restored.
			if(recruit != null)
			{
				IsShowTimer(true, recruit.finish_time.Value);
			}
			else 
			{
				IsShowTimer(false);
			}
		}
	}
}
