using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;

/// <summary>
/// Team Manager.
/// </summary>
public class TeamManager : TabManager
{
	/// <summary>
	/// The party info panel.
	/// </summary>
	public PopUpTeamDetail partyInfoPanel;

	/// <summary>
	/// The theme backgrounds.
	/// </summary>
	public GameObject[] themeBackgrounds;

	/// <summary>
	/// The tabs contents.
	/// </summary>
	public DataPanel_Base[] tabsContents;

    /// <summary>
    /// The sv my hero.
    /// </summary>
    public UIScrollView svMyHero;

    /// <summary>
    /// The character browser.
    /// </summary>
    public CharacterBrowser characterBrowser;

    /// <summary>
    /// Top Menu Buttons.
    /// </summary>
	public List<UIButton> topMenuButtons = new List<UIButton>();

	public List<UIToggle> topMenuToggle = new List<UIToggle>();

	/// <summary>
	/// The my hero slots.
	/// </summary>
	public List<TeamMyHeroSlot> myHeroSlots = new List<TeamMyHeroSlot>();

    /// <summary>
    /// Rebuilt on each state change so only the current pair of actions runs.
    /// </summary>
    public List<Action> onChangeState = new List<Action>();

	/// <summary>
	/// The state.
	/// </summary>
	public STATE State
	{
		get
		{
			return _state;
		}
		set
		{
			_state = value;
		}
	}
	/// <summary>
	/// The selected index.
	/// </summary>
	[HideInInspector]
	public int selectedIndex;

	/// <summary>
	/// Battleform State
	/// </summary>
	public enum STATE
	{
		/// <summary>
		/// The numeric order matters: it is the page index for the 720-unit slide, the toggle index
		/// and the background index.
		/// </summary>
		BATTLE,
		TRADE,
		EXPLORE,
		NONE
	}

	/// <summary>
	/// The childs tween position.
	/// </summary>
	public TweenPosition childTweenPos;

	/// <summary>
	/// Starts at NONE so the first ChangeState(BATTLE) is not skipped by the same-state check.
	/// </summary>
	STATE _state = STATE.NONE;

	/// <summary>
	/// Initialize this instance.
	/// </summary>
	public override void Initialize ()
	{
		base.Initialize ();
	}

	/// <summary>
	/// Raises the party enabled event.
	/// </summary>
	public override void OnTabEnabled ()
	{
		base.OnTabEnabled ();
		if (State != STATE.NONE)
		{
			characterBrowser.RequestDeployCharacters ((int)State);
		}

		Singleton<TheLog_DataManager>.instance.Request_GetTeamList (true);


		// Without a tween it snaps to Battle, but only if the state has changed; returning to the
		// tab while already on Battle leaves the position as it is.
		ChangeState (STATE.BATTLE, false); //기본 포맷 세팅
        Singleton<TutorialManager>.instance.Check(7);
    }

    /// <summary>
    /// Raises the party disabled event.
    /// </summary>
    public override void OnTabDisabled()
    {
        base.OnTabDisabled();
    }

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        Initialize();
    }

	void Start()
	{
		for (int i = 0; i < topMenuButtons.Count; i++)
		{
			QualalinLibrary.AddOnClickEvent(this, topMenuButtons[i], "ChangeStateTween", i, typeof(int));
		}

		ChangeState (STATE.BATTLE, true);		
	}

	/// <summary>
	/// Does nothing when the state is unchanged, so the toggles, background and character request
	/// are not repeated.
	/// </summary>
	public void ChangeState(STATE s, bool istween = true)
	{
		if (State == s) 
        {
            return;
        }
		State = s;

		string stateString = s.ToString ();

		if(istween)
		{
			childTweenPos.from = childTweenPos.transform.localPosition;
			// Each page is 720 units wide, so the container moves left by index times 720, e.g.
			// EXPLORE (2) goes to -1440.
			childTweenPos.to = new Vector3((int)State * 720 * -1, 0.0f, 0.0f);
			childTweenPos.ResetToBeginning();
			childTweenPos.PlayForward();
		}
		else
		{
			childTweenPos.transform.localPosition = new Vector3((int)State * 720 * -1, 0.0f, 0.0f);
		}

		for (int i = 0; i < topMenuToggle.Count; i++) 
		{
			if (i == (int)s) 
			{
				topMenuToggle[i].Set (true, true);
			}
			else 
			{
				topMenuToggle[i].Set (false, true);
			}    
		}

        //화면들 조정
        onChangeState.Clear();
        onChangeState.Add(()=>{ChangeBackground(); });
		onChangeState.Add(() =>
        {
			characterBrowser.RequestDeployCharacters((int)State);
        });

        QualalinLibrary.DoActions(onChangeState);
        
        // Refreshes the floating action button for this screen with district 2.
        Singleton<FloatingActionButton>.instance.UpdateDistrict(2);
    }

    /// <summary>
    /// 오른쪽, 왼쪽 메뉴에서 배속 선택시 State 바뀌어야 되므로 기존의 ChangeState 함수를 수정하여 추가
    /// 탭 메뉴를 누르고 있지않아서 로딩 돌아가면 안됨
    /// </summary>
    /// <param name="s"></param>
    public void ChangeStateTween(STATE s)
    {
        if (State == s)
        {
            return;
        }
        State = s;

        string stateString = s.ToString();

        childTweenPos.from = childTweenPos.transform.localPosition;
        childTweenPos.to = new Vector3((int)State * 720 * -1, 0.0f, 0.0f);
        childTweenPos.ResetToBeginning();
        childTweenPos.PlayForward();
       
        onChangeState.Clear();

        for (int i = 0; i < topMenuToggle.Count; i++)
        {
            if (i == (int)s)
            {
                topMenuToggle[i].Set(true, true);
            }
            else
            {
                topMenuToggle[i].Set(false, true);
            }
        }

        //화면들 조정
        onChangeState.Add(() => { ChangeBackground(); });
        onChangeState.Add(() =>
        {
           characterBrowser.RequestDeployCharacters((int)State);
        });

        QualalinLibrary.DoActions(onChangeState);

        Singleton<FloatingActionButton>.instance.UpdateDistrict(2);
    }

    /// <summary>
    /// Loops over the first three states only; NONE has no background or content panel.
    /// </summary>
    public void ChangeBackground()
    {
		for (int i = 0; i < 3; i++)
		{
			if (i == (int)State)
			{
				themeBackgrounds[i].SetActive(true);
				tabsContents[i].gameObject.SetActive(true);
			}
			else
			{
				themeBackgrounds[i].SetActive(false);
				tabsContents[i].gameObject.SetActive(false);
			}
		}
    }
}
