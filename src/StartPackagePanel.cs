using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start package offer shown over the main screen: the first start package the player has
/// not bought yet. It removes itself when closed, when the player goes to the shop, or once
/// nothing is left to offer.
/// </summary>
public class StartPackagePanel : MonoBehaviour
{
	public UISprite spr_icon;
	public UILabel lbl_name;
	public UILabel lbl_desc;
	public UIButton btn_close;
	public UIButton btn_shop;

	void Awake()
	{
		EventDelegate.Add(btn_close.onClick, new EventDelegate(this, "OnClick_Close"));
		EventDelegate.Add(btn_shop.onClick, new EventDelegate(this, "OnClick_Shop"));
	}

	/// <summary>
	/// The bought list arrives with the user data, possibly after this panel is shown, so the offer
	/// is checked again whenever it changes.
	/// </summary>
	void OnEnable()
	{
		Singleton<TheLog_DataManager>.instance.Data_UserInfo.onUpdateBtPkg += ShowOffer;
		ShowOffer();
	}

	void OnDisable()
	{
		Singleton<TheLog_DataManager>.instance.Data_UserInfo.onUpdateBtPkg -= ShowOffer;
	}

	private void ShowOffer()
	{
		List<string> bought = Singleton<TheLog_DataManager>.instance.Data_UserInfo.btPkg;
		startpackageitemTable.Row offer = Singleton<CSVDataManager>.instance.GetStartPackageItems().Find(
			x => bought == null || !bought.Contains(x.sku));

		if (offer == null)
		{
			Destroy(gameObject);
			return;
		}

		spr_icon.spriteName = offer.iconname;
		lbl_name.text = offer.name;
		lbl_desc.text = offer.desc;
	}

	private void OnClick_Close()
	{
		Destroy(gameObject);
	}

	/// <summary>
	/// Opens the shop tab on its package page, where the start packages are sold.
	/// </summary>
	private void OnClick_Shop()
	{
		GameProc proc = FindObjectOfType<GameProc>();
		if (proc != null)
		{
			proc.SetTabAs(GameProc.TAB.SHOP);
			if ((int)GameProc.TAB.SHOP < proc.tabManagers.Count)
			{
				proc.tabManagers[(int)GameProc.TAB.SHOP].SendMessage("ChangeState", ShopManager.STATE.PACKAGE, SendMessageOptions.DontRequireReceiver);
			}
		}

		Destroy(gameObject);
	}
}
