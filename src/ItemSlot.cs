/*
 * Item slot widget that shows an item sprite, a count label and a tier frame, and on click asks a
 * UserItemViewer to show details for the key stored by SetSlot.
 */
using UnityEngine;

public class ItemSlot : MonoBehaviour {
	
	public UserItemViewer uiv;
	public UIButton btn;
	public UISprite sprItem;
	public UILabel lblCount;
	public TierEdge tierEdge;
	public GameObject checkMark;

	[HideInInspector]
	public int tier;
	[HideInInspector]
	public int id = -1;

	const string labelPostFix = "x";

	void Awake(){
		EventDelegate.Add(btn.onClick, new EventDelegate(this, "OnClickEvent"));

		checkMark.SetActive (false);

		sprItem.width = 95;
		sprItem.height = 95;
	}

	public void SetSlot(string spritename, int count, int tier, int key){
		this.tier = tier;
		
		sprItem.spriteName = spritename;		
		// A count of 1500 shows as "x1,500" (the separator follows the current culture); zero or
		// negative counts hide the label.
		lblCount.text = count > 0? labelPostFix + count.ToString("n0"): string.Empty;

		// Tier 0 draws a blank edge.
		if(tier == 0)
		{
			tierEdge.BlankEdge();
		}
		else
		{	
			tierEdge.SetTierEdge(tier);
		}

		this.id = key;
	}

	public void OnClickEvent(){
		if(id == -1)
			return;

		// If no viewer is assigned, the first one found in the scene is used and kept.
		if(uiv == null)
			uiv = GameObject.FindObjectOfType<UserItemViewer>();
		
		uiv.OnDetailInfo(id);
	}

	public void SetCheckMark(bool b){
		checkMark.SetActive(b);
	}
}
