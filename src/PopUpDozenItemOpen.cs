/*
 * Shows the result of opening up to ten of one owned item at once. OpenPanel looks up the item's
 * table row, sets the icons, tier edges and glow, hides the earned-item slots and shows the
 * buttons. OnClick_OpenBtn then sends a use request, and Response_ItemUse fills the slots from the
 * server results, reveals them on a staggered timer and brings the buttons back through Show_Btns.
 * current_ItemID is set by OpenPanel and read by every later step, so OpenPanel must run first.
 * Visibility is driven by the widget's alpha, not by deactivating the object.
 */
using UnityEngine;
using System.Collections.Generic;

public class PopUpDozenItemOpen : MonoBehaviour {
	public UIAtlas atlas_Item;
	public UIAtlas atlas_Artifact;
	public UISprite[] spr_OpenItemIcon;
	public TierEdge[] tierEdges;
	public UITexture tex_Glow;
	public Texture2D[] tex2d_Glows;
	public UILabel lbl_OpenItemQty;
	public GameObject[] obj_Btns;
	public UILabel lbl_OpenBtnLabel;

	private int current_ItemID;
	private UIWidget widget;
	public GameObject[] obj_EarnItems;
	private List<EarnItem> earnItems;

	private UIWidget MyWidget
	{
		get { 
			if (widget == null)
				widget = GetComponent<UIWidget>();
			return widget;
		}
	}

	/// <summary>
	/// Built lazily, with one EarnItem per obj_EarnItems entry; a null or empty list is rebuilt on
	/// the next access.
	/// </summary>
	private List<EarnItem> EarnItems
	{
		get { 
			if (earnItems == null || earnItems.Count == 0)
			{
				earnItems = new List<EarnItem>();
				foreach (GameObject go in obj_EarnItems)
				{
					EarnItem newEarnItem = new EarnItem(go, atlas_Item, atlas_Artifact);
					earnItems.Add(newEarnItem);
				}
			}
			return earnItems;
		}
	}

	public void OpenPanel(int itemID)
	{
		current_ItemID = itemID;

		itemTable.Row row = CSVDataManager.instance.GetItemInfo(current_ItemID);
		if (row == null)
		{ 
			ClosePanel();
			return;
		}

		foreach(UISprite itemSpr in spr_OpenItemIcon)
			itemSpr.spriteName = row.icon;

		foreach(TierEdge te in tierEdges)
			te.SetTierEdge(row.tier);

		// Tiers 1 to Length map to glow index tier-1, and anything outside falls back to index 0.
		// With five glows, tier 3 uses index 2, and tier 0 or 7 uses index 0.
		if(row.tier < 1 ||  row.tier > tex2d_Glows.Length)
			tex_Glow.mainTexture = tex2d_Glows[0];
		else
			tex_Glow.mainTexture = tex2d_Glows[row.tier - 1];

		obj_Btns[0].GetComponent<UIButton>().normalSprite = row.icon;

		foreach (EarnItem ei in EarnItems)
			ei.Hide();

		Visible_Btns(true);
		MyWidget.alpha = 1f;

	}

	public void ClosePanel()
	{
		MyWidget.alpha = 0f;
		foreach (EarnItem ei in EarnItems)
			ei.Hide();
	}

	public void OnClick_OpenBtn()
	{
		foreach (EarnItem ei in EarnItems)
			ei.Hide();

		Visible_Btns(false);

		int currentCount = TheLog_DataManager.instance.Data_UserInfo.GetItemCount(current_ItemID);
		// Caps the request at ten, so 14 owned sends 10 and 3 owned sends 3. The slots are
		// refilled only when Response_ItemUse arrives.
		currentCount = currentCount > 10 ? 10 : currentCount;
		LogNetworkController.instance.UseItem(current_ItemID, currentCount,
			                                   new System.Action<Log_ProtoBuf_Data.ItemUseResult>(Response_ItemUse));
	}

	public void OnClick_ExitBtn()
	{
		ClosePanel();
	}

	public void OnClick_SkipBtn()
	{
	}

	public void Visible_Btns(bool bVisible)
	{
		if (bVisible)
			Show_Btns();
		else
			foreach(GameObject btn in obj_Btns)
				btn.SetActive(false);
	}

	public void Show_Btns()
	{
		int hasCount = TheLog_DataManager.instance.Data_UserInfo.GetItemCount(current_ItemID);
		// With none left the open button is hidden; obj_Btns[1] is shown in either case.
		if(hasCount <= 0)
			obj_Btns[0].SetActive(false);
		else
		{
			hasCount = hasCount >= 10 ? 10 : hasCount;
			lbl_OpenBtnLabel.text = string.Format(LocalizeSystem.instance.GetSystemText("Btn_Open_Dozen"), hasCount);
			obj_Btns[0].SetActive(true);
		}


		obj_Btns[1].SetActive(true);
	}

	/// <summary>
	/// Result 0 deducts the reported gold cost and reveals the results. Result -1 and any other
	/// failure close the panel and queue a localized dialogue. In every case the inventory and
	/// player data are requested again, which needs a UserItemViewer in the scene.
	/// </summary>
	private void Response_ItemUse(Log_ProtoBuf_Data.ItemUseResult data)
	{
		if (data.response.result == 0)
		{
			TheLog_DataManager.instance.UpdateGold(-data.cost);

			int index = 0;
			foreach (Log_ProtoBuf_Data.ItemUseEffect itemUseEffect in data.results)
			{
				// Results beyond the number of slots are dropped.
				if (index >= EarnItems.Count)
					break;

				// Only GOODS results take a slot and advance index, so other result types
				// leave no gap in the reveal.
				if (itemUseEffect.type == Log_ProtoBuf_Data.ItemUseEffect.ResultType.GOODS)
				{
					// Gold takes precedence over items, and items over artifacts. Only the first
					// entry of an item or artifact dictionary fills the slot, and an id missing
					// from its table shows the broken-artifact look.
					if (itemUseEffect.goods.gold > 0L)
					{
						EarnItems[index].SettingGold(itemUseEffect.goods.gold);
					}
					else if (itemUseEffect.goods.items != null && itemUseEffect.goods.items.Count > 0)
					{
						foreach (KeyValuePair<int, int> pair in itemUseEffect.goods.items)
						{
							itemTable.Row info = CSVDataManager.instance.GetItemInfo(pair.Key);
							if (info != null)
								EarnItems[index].SettingItem(info);
							else
								EarnItems[index].SettingBrokenArtifact();
							break;
						}
					}
					else if (itemUseEffect.goods.artifacts != null && itemUseEffect.goods.artifacts.Count > 0)
					{
						foreach (KeyValuePair<int, int> pair in itemUseEffect.goods.artifacts)
						{
							artifactTable.Row info = CSVDataManager.instance.GetArtifactInfo(pair.Key);
							if (info != null)
								EarnItems[index].SettingArtifact(info, pair.Value);
							else
								EarnItems[index].SettingBrokenArtifact();
							break;
						}
					}
					// Slot n starts after n*0.15 s, so the reveal cascades across the slots.
					EarnItems[index].Open(index * 0.15f, 0.25f);

					// Invoke finds the method by name, so renaming OpenAudioFX or
					// OpenFinaleAudioFX would silently stop these sounds.
					Invoke("OpenAudioFX", index * 0.15f);
					index++;
				}
			}

			// After four slots index is 4, so the final sound and the buttons come at 0.75 s, one
			// step after the last slot began at 0.45 s.
			Invoke("OpenFinaleAudioFX", (index + 1) * 0.15f);
			Invoke("Show_Btns", (index + 1) * 0.15f);
		}
		else if (data.response.result == -1)
		{
			ClosePanel();
			DialogueParameter dialogueParameter = new DialogueParameter();
			dialogueParameter.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			dialogueParameter.spriteName = "icon_border";
			dialogueParameter.message = LocalizeSystem.instance.GetSystemText("Msg_Desc_NotHaveItem");
			
			PopUpDialogue.instance.AddDialogueParameter(dialogueParameter);
		}
		else
		{
			ClosePanel();
			DialogueParameter dialogueParameter = new DialogueParameter();
			dialogueParameter.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			dialogueParameter.spriteName = "icon_border";
			dialogueParameter.message = LocalizeSystem.instance.GetSystemText("Msg_Desc_UseItemFail");
			
			PopUpDialogue.instance.AddDialogueParameter(dialogueParameter);
		}

		UserItemViewer userItemViewer = FindObjectOfType<UserItemViewer>();
		TheLog_DataManager.instance.Request_GetInventory(false, userItemViewer.gameObject);
		TheLog_DataManager.instance.Request_GetUserPlayerData(false, null);
	}

	private void OpenAudioFX()
	{
		SoundPool.instance.PlayAudio(SoundPool.instance.snd_battle_miss);
	}
	
	private void OpenFinaleAudioFX()
	{
		SoundPool.instance.PlayAudio(SoundPool.instance.snd_treasurebox_end);
	}
}
