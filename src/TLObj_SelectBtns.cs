/*
 * Builds a column of answer buttons inside a table from a list of answer strings. The strings come
 * either from the caller or from an event's answer list. The button children are reused by index.
 * New ones are created from the prefab, and surplus ones are destroyed. The widget's bottom anchor
 * is then stretched to 80 units per answer and the table is asked to reposition. Active buttons
 * forward a 1-based answer number to the parent's content item. Inactive buttons have their click
 * handlers cleared.
 */
using System;
using UnityEngine;

public class TLObj_SelectBtns : TimelineObject
{
	public GameObject btnprefab;

	public UITable table;

	public override void Blank()
	{
		base.Blank();
		Hide();
	}

	public void SetButtons(string[] answerArray)
	{
		if (answerArray == null || answerArray.Length <= 0)
		{
			Blank();
			return;
		}
		// Children at positions at or beyond the new answer count are destroyed. For example, 4
		// existing buttons and 2 answers destroys children 2 and 3.
		for (int i = 0; i < this.table.GetChildList().Count; i++)
		{
			if (i >= answerArray.Length)
			{
				UnityEngine.Object.Destroy(table.GetChildList()[i].gameObject);
			}
		}
		for (int j = 0; j < answerArray.Length; j++)
		{
			SetButtonItem(j, answerArray[j], true, new Color32(105, 105, 105, byte.MaxValue), Color.white);
		}
		Show();
		// For example, 3 answers give a bottom anchor offset of -240.
		base.Widget.bottomAnchor.absolute = -(80 * answerArray.Length);
		this.table.repositionNow = true;
	}

	public void SetButtons(int eventid, int select)
	{
		string[] array = Singleton<CSVDataManager>.instance.Get_EventAnswerList(eventid);
		if (array == null || array.Length <= 0)
		{
			Blank();
			return;
		}
		for (int i = 0; i < this.table.GetChildList().Count; i++)
		{
			if (i >= array.Length)
			{
				UnityEngine.Object.Destroy(table.GetChildList()[i].gameObject);
			}
		}
		// A nonzero select is the 1-based number of the answer already chosen. All buttons become
		// inactive, and the chosen one gets a lighter gray than the rest.
		if (select != 0)
		{
			for (int j = 0; j < array.Length; j++)
			{
				if (j + 1 == select)
				{
					SetButtonItem(j, array[j], false, new Color32(150, 150, 150, byte.MaxValue), Color.white);
				}
				else
				{
					SetButtonItem(j, array[j], false, new Color32(60, 60, 60, byte.MaxValue), Color.white);
				}
			}
			Show();
		}
		else
		{
			// When select is 0, no answer has been chosen yet, so every button is clickable.
			for (int k = 0; k < array.Length; k++)
			{
				SetButtonItem(k, array[k], true, new Color32(105, 105, 105, byte.MaxValue), Color.white);
			}
			Show();
		}
		base.Widget.bottomAnchor.absolute = -(80 * array.Length);
		this.table.repositionNow = true;
	}

	public void SetButtonItem(int index, string desc, bool active, Color btncolor, Color labelcolor)
	{
		GameObject gameObject = null;
		// An index at or past the current child count means there is no button to reuse yet, so a
		// new one is made from the prefab and parented under the table.
		if (table.transform.childCount <= index)
		{
			gameObject = (GameObject)UnityEngine.Object.Instantiate(this.btnprefab);
			gameObject.transform.parent = table.transform;
			gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			gameObject.transform.localPosition = new Vector3(1f, 1f, 1f);
		}
		else
		{
			gameObject = table.transform.GetChild(index).gameObject;
		}
		UIButton component = gameObject.gameObject.GetComponent<UIButton>();
		UILabel componentInChildren = gameObject.gameObject.GetComponentInChildren<UILabel>();
		// A child that lacks either a UIButton or a UILabel is destroyed rather than filled.
		if (component == null || componentInChildren == null)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		else
		{
			component.defaultColor = btncolor;
			component.hover = btncolor;
			component.pressed = btncolor;
			componentInChildren.color = labelcolor;
			componentInChildren.text = desc;
			if (active)
			{
				// The handler receives index + 1, so answers are numbered from 1, matching the
				// select value used in the second SetButtons.
				QualalinLibrary.AddOnClickEvent(base.transform.parent.GetComponent<TLContent_Item>(), component, "OnClick_AnswerButton", index + 1, typeof(int));
			}
			else
			{
				component.onClick.Clear();
			}
		}
	}
}
