/*
 * Shows the contents of package item 900 or 904 in two prebuilt layouts. Start fills both layouts
 * once: the mini viewers get fixed ids, and the 900 layout gets fourteen cloned ItemViewers in its
 * grid. ShowPackageItemInfo then picks the layout and background height and opens the popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class PopUpPackageItemInfo : PopUpPanel {
	private static PopUpPackageItemInfo _instance;
	public static PopUpPackageItemInfo instance { get { return _instance; } }
	
	public UISprite sprBg;

	public ItemViewer itemViewer;
	public UIGrid grid_900;

	public UIWidget wdg_900;
	public UIWidget wdg_904;

	public List<ItemViewerMini> ivmList_900 = new List<ItemViewerMini>(); 
	public List<ItemViewerMini> ivmList_904 = new List<ItemViewerMini>(); 

	int curId = -1;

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

	void Start()
	{
		ivmList_900[0].Map(700, false, 0);
		ivmList_900[1].Map(701, false, 0);
		ivmList_900[2].Map(-1, true, 2000000);

		// Clone 0 shows 304, clone 1 shows 308, and the rest show 700+i, so clones 2 to 13 show
		// 702 to 713.
		for(int i=0; i<14; ++i)
		{
			ItemViewer iw = Instantiate(itemViewer) as ItemViewer;
			iw.transform.parent = grid_900.transform;
			iw.transform.localScale = Vector3.one;

			if(i == 0)
			{
				iw.Map(304);
			}
			else if(i == 1)
			{
				iw.Map(308);
			}
			else
			{
				iw.Map(700 + i);
			}
		}
		// Lays out the grid once all fourteen clones have been parented to it.
		grid_900.Reposition();

		ivmList_904[0].Map(-1, true, 2000000);
		ivmList_904[1].Map(33, false, 0);
		ivmList_904[2].Map(41, false, 0);
		ivmList_904[3].Map(61, false, 0);
		ivmList_904[4].Map(405, false, 0);
		ivmList_904[5].Map(407, false, 0);
		ivmList_904[6].Map(408, false, 0);

	}

	public void ShowPackageItemInfo(int id)
	{
		curId = id;

		// Any other id only records curId and leaves the popup closed.
		if(curId == 900)
		{
			sprBg.height = 920;
			wdg_904.gameObject.SetActive(false);
			wdg_900.gameObject.SetActive(true);
			Request_Open();
		}
		else if(curId == 904)
		{
			sprBg.height = 760;
			wdg_900.gameObject.SetActive(false);
			wdg_904.gameObject.SetActive(true);
			Request_Open();
		}
	}

	public override void Request_Open ()
	{
		base.Request_Open ();
		sprBg.alpha = 1f;
	}
	
	public override void Request_Close ()
	{
		base.Request_Close ();
		sprBg.alpha = 0f;
	}
}
