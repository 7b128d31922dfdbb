/*
 * Switches the hero tab among three pages (adventurer list, recruiting, upgrading), which the top
 * menu buttons select. Each switch goes through ChangeState or ChangeStateTween. These close the
 * previous page's select view and scroll view, open the new one, and slide the tpPub container to
 * that page's offset. State and PrevState are shared by these methods and by ActionTweenColor,
 * which moves the toggle only when the state really changed.
 */
using UnityEngine;
using System.Collections.Generic;
public class HeroManager : TabManager 
{
	public UIToggle[]		topMenuToggle;
	public List<UIButton>	topMenuButtons = new List<UIButton>();

	public GameObject		pub;
	public TweenPosition	tpPub;
	[Range(0.30f, 0.70f)]
	public float		threshold;

	/// <summary>
	/// NONE marks the start, before any page has been shown. The other values double as indexes
	/// into selectViewList, svList and topMenuToggle, so those lists need one entry per page in
	/// this order.
	/// </summary>
	public enum STATE{ADVENTURER, RECRUIT, UPGRADE, NONE}
	/// <summary>
	/// Horizontal distance between pages. Page n sits at x = -n * 720, so RECRUIT (1) is at -720
	/// and UPGRADE (2) at -1440.
	/// </summary>
	private const float width = 720;

	public SideMenuManager	smm;
	public UI_HeroList		ui_herolist_hero;
	public UI_HeroList		ui_herolist_upgrade;
	private readonly float screenFactor = (720f/Screen.width);
	
	private STATE			_state;
	public STATE State
	{
		get{ return _state;}
		set{ _state = value; }
	}
	private STATE			_prevState;
	public STATE PrevState
	{
		get {return _prevState;}
		set{ _prevState = value;}
	}

	public List<PopUpPanel> selectViewList = new List<PopUpPanel>();

	public override void Initialize ()
	{
		base.Initialize();
	}

	public override void OnTabEnabled ()
	{
		base.OnTabEnabled ();
		// Snaps to the adventurer page without a tween each time the tab is enabled.
		ChangeState(STATE.ADVENTURER, false);

		Singleton<TutorialManager>.instance.Check(3);
	}

	public override void OnTabDisabled (){
		base.OnTabDisabled ();
	}

	void Awake()
	{
		Initialize();
		for(int i=0; i<topMenuButtons.Count; ++i)
		{
			QualalinLibrary.AddOnClickEvent(this, topMenuButtons[i], "ChangeStateTween", i, typeof(int));
		}
		// Starting from NONE means the first ChangeState has no previous page to close, and
		// ActionTweenColor sees a change.
		PrevState = STATE.NONE;
		State = STATE.NONE;
	}
	
	void Start () 
	{
		ChangeState(STATE.ADVENTURER, true);
	}

	public void ChangeState(STATE s, bool isTween = true)
	{
		// Recorded before State changes so the old page can be closed and ActionTweenColor can
		// tell whether anything changed.
		PrevState = State;
		State = s;

		if(PrevState != STATE.NONE)
		{
			if(selectViewList[(int)PrevState].isOpen)
			{
				selectViewList[(int)PrevState].Request_Close ();
			}
			if(PrevState == STATE.ADVENTURER)
			{
				// popupList is inherited. Only leaving the adventurer page closes its entry 3.
				if(popupList[3].isOpen)
				{
					popupList[3].Request_Close ();
				}
			}
			svList[(int)PrevState].gameObject.SetActive(false);
		}
		svList[(int)State].gameObject.SetActive(true);
		svList[(int)State].ResetPosition();

		if(isTween)
		{
			tpPub.onFinished.Clear ();
			
			tpPub.from = tpPub.transform.localPosition;
			// Tweens from wherever the container is now, so a switch during a slide starts from
			// the current spot instead of jumping.
			tpPub.to = new Vector3((int)State * width * -1, 0, 0);
			tpPub.ResetToBeginning();
			tpPub.PlayForward();
		}
		else
		{
			// Without a tween the container is placed at the target position at once.
			tpPub.value = new Vector3((int)State * width * -1, 0, 0);
		}

		ActionTweenColor();

		if(State == STATE.ADVENTURER)
		{
			ui_herolist_hero.DataBind();
		}
		else if(State == STATE.UPGRADE)
		{
			selectViewList[(int)State].Request_Open();
			ui_herolist_upgrade.DataBind();
		}

		// Each page maps to its own district number. NONE maps to 0, which skips the update.
		int district = State == STATE.ADVENTURER 	?  1
					 : State == STATE.RECRUIT 		?  13
					 : State == STATE.UPGRADE 		?  14
					 										:  0;
		if(district != 0)
			Singleton<FloatingActionButton>.instance.UpdateDistrict(district);
	}

	/// <summary>
	/// Runs the same steps as ChangeState with isTween true. It is the method the top menu buttons'
	/// click events, registered in Awake, call by name.
	/// </summary>
	public void ChangeStateTween(STATE s)
	{
		PrevState = State;
		State = s;

		if(PrevState != STATE.NONE)
		{
			if(selectViewList[(int)PrevState].isOpen)
			{
				selectViewList[(int)PrevState].Request_Close ();
			}
			if(PrevState == STATE.ADVENTURER)
			{
				if(popupList[3].isOpen)
				{
					popupList[3].Request_Close ();
				}
			}
			svList[(int)PrevState].gameObject.SetActive(false);
		}
		svList[(int)State].gameObject.SetActive(true);
		svList[(int)State].ResetPosition();

		tpPub.onFinished.Clear ();
		
		tpPub.from = tpPub.transform.localPosition;
		tpPub.to = new Vector3((int)State * width * -1, 0, 0);
		tpPub.ResetToBeginning();
		tpPub.PlayForward();



		ActionTweenColor();
		
		if(State == STATE.ADVENTURER)
		{
			ui_herolist_hero.DataBind();
		}
		else if(State == STATE.UPGRADE)
		{
			selectViewList[(int)State].Request_Open();
			ui_herolist_upgrade.DataBind();
		}

		int district = State == STATE.ADVENTURER 	?  1
			: State == STATE.RECRUIT 		?  13
				: State == STATE.UPGRADE 		?  14
				: 0;
		if(district != 0)
			Singleton<FloatingActionButton>.instance.UpdateDistrict(district);
	}

	void AddChangeStateEvent (int value)
	{
		EventDelegate ed = new EventDelegate(this, "ChangeStateTween");
		EventDelegate.Parameter p = new EventDelegate.Parameter();
		p.value = value;
		p.expectedType = typeof(int);
		ed.parameters[0] = p;
		
		EventDelegate.Add(tpPub.onFinished, ed);
	}

	private void ActionTweenColor()
	{
		// Re-selecting the current page leaves the toggle alone.
		if(PrevState == State)
			return;
		topMenuToggle[(int)State].Set(true, true);
	}
}
