/*
 * Base behaviour for one tab page. Enabling it activates the GameObject and resets every listed
 * scroll view one frame later. Disabling it closes each open popup in popupList, passing false to
 * Close_Panel, and then deactivates the GameObject.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;


public class TabManager : MonoBehaviour {
	protected UIRect uiRect;
	//Panel Check
	public List<UIScrollView> svList = new List<UIScrollView>();
	public List<PopUpPanel> popupList = new List<PopUpPanel>();

	public virtual void Initialize() {
		uiRect = gameObject.GetComponent<UIRect>();
	}

	public virtual void OnTabEnabled() {
		NGUITools.SetActive(gameObject, true);
		StartCoroutine(ResetPos());
	}

	IEnumerator ResetPos() {
		yield return null;
		if(HasScrollView()) {
			foreach(UIScrollView scrollview in svList) scrollview.ResetPosition();
		}
	}

	public virtual void OnTabDisabled() {
		foreach(PopUpPanel popupPanel in popupList) {
			if(popupPanel.isOpen)popupPanel.Close_Panel(false);
		}
		NGUITools.SetActive(gameObject, false);
	}

	public bool HasScrollView() {
		if(svList.Count > 0) return true;
		return false;
	}
}
