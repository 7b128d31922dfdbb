/*
 * Lists artifacts in a grid of 60 slots created at Start under a UITable and shows the chosen one
 * in a detail area. SetAllSlots fills the first 30 slots with artifact ids 1001 to 1030 and clears
 * the rest. A slot click reaches OnDetailInfo, which moves the check mark and shows the icon,
 * name, tier edge and description.
 */
using System.Collections.Generic;

using UnityEngine;



public class ArtifactSort
{
	public int id;
	public int tier;
}

public class UserArtifactViewer : MonoBehaviour {

	public UISprite detailSprite;
	public UILabel detailName;
	public UILabel detailDescription;
	public TierEdge detailTieredge;
	public UITable table;


	public ArtifactSlot prefab;
	
	List<ArtifactSlot> slotList = new List<ArtifactSlot>();
	
	
	void Start () 
	{
		slotList.Clear();
		for(int i = 0; i < 60; i++) {
			ArtifactSlot newSlot = Instantiate(prefab) as ArtifactSlot;
			newSlot.transform.parent = table.transform;
			newSlot.transform.localScale = new Vector3(1, 1, 1);
			newSlot.uav = this;
			slotList.Add(newSlot);
		}
		table.Reposition();
	}
	
	
	void ClearAllSlots() {
		foreach(ArtifactSlot slot in slotList) {
			// Id -1 marks a slot as empty, which OnDetailInfo ignores.
			slot.SetSlot(string.Empty, 0, -1);
		}
	}
	
	public void SetAllSlots() {
		ClearAllSlots();

		for(int i = 0; i < slotList.Count; i++) {
			if(i < 30)
			{
				artifactTable.Row item = Singleton<CSVDataManager>.instance.GetArtifactInfo(1001 + i);
				slotList[i].SetSlot(item.icon, item.tier, item.id);
			}
			else
			{
				slotList[i].Clear();
			}
		}


		GetComponent<UIScrollView>().ResetPosition();
	}

	
	
	public void OnDetailInfo(int key) {
		if(key == -1) return;

		for(int i = 0; i < slotList.Count; i++) {
			if(key == slotList[i].id) slotList[i].SetCheckMark(true);
			else slotList[i].SetCheckMark(false);
		}

		artifactTable.Row item = Singleton<CSVDataManager>.instance.GetArtifactInfo(key);

		SetDetailInfo(item);

	}
	
	
	public void SetDetailInfo(artifactTable.Row item) 
	{
		detailSprite.spriteName = item.icon;
		detailName.text = item.name;

        if (Singleton<TheLog_DataManager>.instance.Data_UserInfo.HasArtifact(item.id))
        {
            // The description's {0} gets gradefactor times the user's stored value for this
            // artifact, with two decimals: 0.5 and 3 give 1.50. Unowned artifacts show ? instead.
            detailDescription.text = string.Format(item.description, (item.gradefactor * Singleton<TheLog_DataManager>.instance.Data_UserInfo.artifacts[item.id]).ToString("f2"));
        }
        else
        {
            detailDescription.text = string.Format(item.description, "?");
        }
		detailTieredge.SetTierEdge(item.tier);
	}
}
