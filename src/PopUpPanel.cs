/*
 * Base for popups that tracks the open ones in a single static stack shared by every subclass.
 * Open_Panel pushes the panel and plays the open sound. Close_Panel removes the panel wherever it
 * sits in the stack. Subclasses change the behaviour through Request_Open and Request_Close.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class PopUpPanel : DataPanel_Base {
	protected static Stack<PopUpPanel> popUpPanels = new Stack<PopUpPanel>();

	[HideInInspector]
	public bool isOpen = false;

	public static int GetPopupCount()
	{
		if (popUpPanels == null)
			return 0;
		
		return popUpPanels.Count;
	}

	public static PopUpPanel GetPopUpPanel(int index)
	{
		if (popUpPanels == null || index < 0 || index >= popUpPanels.Count)
			return null;

		// ToArray lists from the top, so index 0 is the most recently opened popup.
		return popUpPanels.ToArray()[index];
	}
	
	public static void CloseLastPopUp()
	{
		if (popUpPanels.Count > 0)
			popUpPanels.Peek().Request_Close();
	}
	
	public override void Open_Panel()
	{
		base.Open_Panel ();

		isOpen = true;
		popUpPanels.Push(this);

		SoundPool.instance.PlayAudio(SoundPool.instance.snd_popup_open);
	}

	public override void Close_Panel(bool isEffect = true)
	{
		isOpen = false;
		// Removes this panel's own entry, wherever it sits in the stack.
		if (popUpPanels.Count > 0 && popUpPanels.Contains(this))
		{
			RemoveFromStack(this);

			SoundPool.instance.PlayAudio(SoundPool.instance.snd_popup_close);
		}
	}

	private static void RemoveFromStack(PopUpPanel panel)
	{
		// Copying enumerates from top to bottom, and Remove drops the topmost match. Reverse then
		// restores bottom-first order for pushing back. With C, B, A from the top, removing B
		// leaves A, C to push, so C stays on top.
		List<PopUpPanel> items = new List<PopUpPanel>(popUpPanels);
		items.Remove(panel);
		items.Reverse();
		popUpPanels.Clear();
		foreach (PopUpPanel item in items)
			popUpPanels.Push(item);
	}

	public virtual void Request_Open()
	{
		Open_Panel ();
	}

	public virtual void Request_Close()
	{
		Close_Panel (true);
	}
}
