/*
 * Shows the name, description and icon of one material item, then closes itself after four
 * seconds. A second instance destroys its own object, so instance keeps pointing at the first.
 */
using UnityEngine;
using System.Collections;

public class PopUpMaterial : PopUpPanel {
	private static PopUpMaterial _instance;
	public static PopUpMaterial instance { get { return _instance; } }

	public UISprite sprBg;

	public ShipMaterial shipMaterial;

	public UILabel lblName;
	public UILabel lblDesc;

	private Coroutine coroutine = null;

	void Awake()
	{
		if(_instance != this && _instance != null)
		{
			Destroy(gameObject);
		}
		else
		{
			_instance = this;

			sprBg.alpha = 0f;
		}
	}

	IEnumerator AutoCloser()
	{
		yield return new WaitForSeconds(4f);
		if(isOpen)
			Request_Close();
	}

	public override void Request_Open ()
	{
		// Opening only when closed keeps repeated shows from pushing the panel onto the popup
		// stack twice. Each call still restarts the four-second timer.
		if(!isOpen)
			base.Request_Open ();
		sprBg.alpha = 1f;

		if(coroutine != null)
			StopCoroutine(coroutine);

		coroutine = StartCoroutine(AutoCloser());
	}

	public override void Request_Close ()
	{
		base.Request_Close ();
		sprBg.alpha = 0f;
		StopCoroutine(coroutine);
		coroutine = null;
	}

	public void ShowItemMaterialInfo(int id, int count)
	{
		itemTable.Row info = CSVDataManager.instance.GetItemInfo(id);
		// An id missing from the item table leaves the popup as it was.
		if(info == null)
		{
			return;
		}
		shipMaterial.SetMaterialAsItem(id, count, info.icon, info.tier);
		shipMaterial.sprBg.alpha = 1f;
		lblName.text = info.name;
		lblDesc.text = info.description;
		Request_Open();
	}
}
