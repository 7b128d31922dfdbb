/*
 * Draws one hero card in a UI_HeroList and turns taps into selections. SettingItem binds a Hero,
 * subscribes to its change events and repaints every field through the same handlers those events
 * call, so the card stays current as the data changes. On Hero-type cards, press, drag and a
 * one-second coroutine implement long-press selection, and onClickCancel swallows the next
 * OnClickButton call after a long press. Slot color, check mark and navigation mark show whether
 * the card is selected and whether its hero is in a team, meaning teamid is other than -1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Log_ProtoBuf_Data;
using TheLogData;

public class HeroItem : MonoBehaviour {

    /// <summary>
    /// Holds -1 while the card shows no hero.
    /// </summary>
    public int UID;

    /// <summary>
    /// Set from parentList.ItemType in SettingItem; it decides which input and click branch
    /// applies.
    /// </summary>
    [HideInInspector] public HeroItemType type;

    public UIWidget widget;
    public UISprite sprSlot;
    public UISprite sprLock;
    public UISprite sprRipMark;
    public UILabel lbl_subName;
    public Bind_Label lblName;
    public Bind_Label lblLv;
    public Bind_Label lblBp;
    public Bind_Label lblTp;
    public Bind_Label lblEp;

    public Character character;
    public TierMark tierMark;
    public TierEdge tierEdge;
    public EnhanceFaceEffect enhaceFx;
    public SkillIcon[] icon_skills;
    public HeroOptionIcon[] icon_options;

    public UI_HeroList parentList;
    public GameObject checkMark;

    public GameObject navigateMark;
    public UISprite sprNavigate;
    public UILabel lblNavigate;

    public UIPanel newMark;

    [HideInInspector] public bool isSelected = false;

    /// <summary>
    /// SettingItem(null) leaves this as it was, though its events are unsubscribed first.
    /// </summary>
    public Hero curData = null;

    public CountdownTimer DeadTimer;

    private readonly Color selectColor = new Color(0.207f, 0.305f, 0.356f, 1f);
    private readonly Color disableColor = new Color(0.08f, 0.1f, 0.15f, 1f);
    private readonly Color ColorOrange = new Color32(253, 197, 78, 255);
	private readonly Color ColorRed = new Color32 (135, 61, 60, 255);

    /// <summary>
    /// Slot color from the prefab, captured in Awake; base_color restores it.
    /// </summary>
    private Color baseColor;
    private Coroutine onPressCoroutine = null;
    /// <summary>
    /// Seconds the current press has been held; reset on every press and release.
    /// </summary>
    public float onPressTime = 0;
    /// <summary>
    /// Set when a long press selects the card, so that the next click is ignored once.
    /// </summary>
    private bool onClickCancel = false;

    public GameObject skilloptioninfo_prefab;
    public UILabel lbl_cost;

    private void Awake()
    {
        baseColor = sprSlot.color;
    }
    private void Start()
    {
        // Listeners attach only if type is already Hero when Start runs, so SettingItem has to set
        // it before then.
        if (type == HeroItemType.Hero)
        {
            UIEventListener.Get(gameObject).onPress = OnPress_HeroItem;
            UIEventListener.Get(gameObject).onDrag = OnDrag_HeroItem;
        }
    }

    /// <summary>
    /// Adds or removes this card's handlers on curData's events. Both branches must list the same
    /// handlers, and unsubscribing has to happen before curData is replaced, or the old hero keeps
    /// updating this card.
    /// </summary>
    public void LinkUpdateEvent(bool link)
    {
        if (curData == null)
            return;

        if (link == true)
        {
            curData.subname.onModifyData += OnModify_SubName;
            curData.name.onModifyData += OnModify_Name;
            curData.tier.onModifyData += OnModify_Tier;
            curData.bp.onModifyData += OnModify_BP;
            curData.tp.onModifyData += OnModify_TP;
            curData.ep.onModifyData += OnModify_EP;
            curData.level.onModifyData += OnModify_LV;
            curData.onUpdateParts += OnUpdate_Parts;
            curData.skill.onModifyData += OnUpdate_Skill;
            curData.deadAt.onModifyData += OnModify_DeadAt;
            curData.onUpdateEnhanceOptions += OnUpdate_Option;
            curData.enhance.onModifyData += OnModify_Enhance;
            curData.onModifyHeroLock += OnModify_Locked;
        }
        else
        {
            curData.subname.onModifyData -= OnModify_SubName;
            curData.name.onModifyData -= OnModify_Name;
            curData.tier.onModifyData -= OnModify_Tier;
            curData.bp.onModifyData -= OnModify_BP;
            curData.tp.onModifyData -= OnModify_TP;
            curData.ep.onModifyData -= OnModify_EP;
            curData.level.onModifyData -= OnModify_LV;
            curData.onUpdateParts -= OnUpdate_Parts;
            curData.skill.onModifyData -= OnUpdate_Skill;
            curData.deadAt.onModifyData -= OnModify_DeadAt;
            curData.onUpdateEnhanceOptions -= OnUpdate_Option;
            curData.enhance.onModifyData -= OnModify_Enhance;
            curData.onModifyHeroLock -= OnModify_Locked;
        }
    }

    public void SettingItem(UI_HeroList parent, Hero data, bool showcost = false)
    {
        lbl_cost.text = string.Empty;
        lbl_cost.gameObject.SetActive(showcost);
        // Drops subscriptions to the previous hero before anything else, so an emptied card no
        // longer reacts to it.
        LinkUpdateEvent(false);

        // Null data hides the card and marks it empty with UID -1.
        if (data == null)
        {
            UID = -1;
            widget.alpha = 0;
            return;
        }

        widget.alpha = 1;

        UID = data.UID.Value;
        parentList = parent;
        type = parentList.ItemType;

        curData = data;

        LinkUpdateEvent(true);

        // Repaints from the new data; this also sets the slot color and marks through
        // ControlCheckMark.
        ReFreshData();

        newMark.alpha = 0;
        tierEdge.SetTierEdge(curData.tier.Value);
    }


    /// <summary>
    /// Pushes each current value of curData through its change handler, so a first paint and a
    /// later update take the same path.
    /// </summary>
    void ReFreshData()
    {
        if (curData != null)
        {
            OnModify_SubName(curData.subname);
            OnModify_BP(curData.bp);
            OnModify_EP(curData.ep);
            OnModify_LV(curData.level);
            OnModify_TP(curData.tp);
            OnModify_Tier(curData.tier);
            OnModify_Name(curData.name);
            OnUpdate_Parts(curData.character_parts);
            OnUpdate_Skill(curData.skill);
            OnModify_DeadAt(curData.deadAt);
            OnUpdate_Option(curData.enhance_options);
            OnModify_Enhance(curData.enhance);
            OnModify_Locked(curData.locked);
            ControlCheckMark();
        }
    }

    void OnDestroy()
    {
        if (curData != null)
            LinkUpdateEvent(false);
    }

    /// <summary>
    /// Repaints from whatever curData holds each time the card is re-enabled.
    /// </summary>
    void OnEnable()
    {
        ReFreshData();
    }
    
    /// <summary>
    /// A deadAt of 0 means no countdown. Any other value is converted by JavaToCSharpUTC, its ticks
    /// start the countdown, the portrait turns gray and the rip mark shows.
    /// </summary>
    void OnModify_DeadAt(SecureVariable.SecureVar<long> value)
    {
        if(value.Value == 0)
        {
            DeadTimer.gameObject.SetActive(false);
            character.SetGrayScale(false);
            sprRipMark.gameObject.SetActive(false);
        }
        else
        {
			DeadTimer.gameObject.SetActive(true);
			DeadTimer.SetDeadTimer(value.Value.JavaToCSharpUTC().Ticks,gameObject);
            character.SetGrayScale(true);

            sprRipMark.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Removes the bound hero from the data manager's hero list; nothing happens if no hero is
    /// bound.
    /// </summary>
    public void TimerFinished()
    {
        if (curData != null)
        {
            Singleton<TheLog_DataManager>.instance.Data_HeroList.RemoveHero(curData.UID.Value);
        }
    }

    void OnModify_SubName(SecureVariable.SecureVar<string> value)
    {
        lbl_subName.text = value.Value;
    }
    void OnModify_Name(SecureVariable.SecureVar<string> value)
    {
        lblName.text = value.Value;
    }
    void OnModify_Tier(SecureVariable.SecureVar<int> value)
    {
        // The cost label is rewritten on every tier change; it is visible only if SettingItem got
        // showcost.
        lbl_cost.text = string.Format("Cost : {0}", curData.cost.Value);
        tierMark.SetTierMark(value.Value);
        tierEdge.SetTierEdge(value.Value);
    }
    void OnModify_BP(SecureVariable.SecureVar<int> value)
    {
        // N0 adds group separators and no decimals, so 12345 shows as 12,345 in an English
        // culture.
        lblBp.text = value.Value.ToString("N0");
    }
    void OnModify_TP(SecureVariable.SecureVar<int> value)
    {
        lblTp.text = value.Value.ToString("N0");
    }
    void OnModify_EP(SecureVariable.SecureVar<int> value)
    {
        lblEp.text = value.Value.ToString("N0");
    }
    void OnModify_LV(SecureVariable.SecureVar<int> value)
    {
        lblLv.text = value.Value.ToString("N0");
    }
    void OnUpdate_Parts(Dictionary<Character_Parts, string> parts)
    {
        // Tier and enhance level are read from curData so the portrait matches them.
        character.SetCharacterImage(parts, curData.tier.Value, curData.enhance.Value);
    }
    void OnUpdate_Skill(Skill skill)
    {
        // Only the first skill icon is used; the second is set to -1.
        icon_skills[0].SetIconID(skill.id.Value);
        icon_skills[1].SetIconID(-1);
    }
    void OnModify_Enhance(SecureVariable.SecureVar<int> value)
    {
        character.ChangeEnhanceValue(value.Value);
        enhaceFx.Setting(value.Value);
    }
    void OnModify_Locked(bool value)
    {
        if (value == true)
        {
            sprLock.gameObject.SetActive(true);
        }
        else
        {
            sprLock.gameObject.SetActive(false);
        }
    }
    void OnUpdate_Option(List<Hero.HeroEnhanceOption> options)
    {
        // Null or empty options blank every option icon.
        if (options == null || options.Count <= 0)
        {
            foreach (HeroOptionIcon o in icon_options)
                o.Blank();

            return;
        }

        // Icons take options in order and extra icons are blanked. With three icons and one
        // option, icon 0 is set and icons 1 and 2 are blank. Options beyond the icon count are not
        // shown.
        for (int i = 0; i < icon_options.Length; ++i)
        {
            if (i >= options.Count)
                icon_options[i].Blank();
            else
                icon_options[i].Setting(options[i].id);
        }
    }

    //Link Function
    public void UpdateTier(int tier)
    {
        tierMark.SetTierMark(tier);
        tierEdge.SetTierEdge(tier);
    }

    void OnPress_HeroItem(GameObject sender, bool state)
    {
        if (type != HeroItemType.Hero)
            return;

        if (state)
        {
            // No long press starts while the fire list is open, the card is already selected or
            // its hero is in a team.
            if (parentList.hfl.isOpen ||
                isSelected ||
                IsOrganized())
                return;

            // Restarts the timer so that a second press never runs two coroutines.
            if (onPressCoroutine != null)
            {
                StopCoroutine(onPressCoroutine);
                onPressCoroutine = null;
            }

            onPressTime = 0.0f;
            onPressCoroutine = StartCoroutine(CheckOnPressTime());
        }
        else
        {
            // Releasing stops the timer, so only an unbroken one-second hold selects.
            if (onPressCoroutine != null)
            {
                StopCoroutine(onPressCoroutine);
                onPressCoroutine = null;
            }
            onPressTime = 0.0f;
        }
    }

    void OnDrag_HeroItem(GameObject sender, Vector2 delta)
    {
        // A vertical drag of at least Screen.width / 40 pixels in one event (integer division, so
        // a 1080-wide screen gives 27) counts as scrolling and cancels the long press. onPressTime
        // stays as it is until the next press or release.
        if (Mathf.Abs(delta.y) >= Screen.width / 40)
        {
            if (onPressCoroutine != null)
            {
                StopCoroutine(onPressCoroutine);
                onPressCoroutine = null;
            }
        }
    }

    IEnumerator CheckOnPressTime()
    {
        while (true)
        {
            // Adds each frame's time; after one second it selects the card, arms onClickCancel and
            // ends.
            onPressTime += Time.deltaTime;
            if (onPressTime >= 1.0f)
            {
                parentList.SelectHeroItem(this);
                onClickCancel = true;
                yield break;
            }
            yield return 0;
        }
    }

    public void OnClickButton()
    {
        // Swallows exactly one click after a long press.
        if (onClickCancel)
        {
            onClickCancel = false;
            return;
        }

        if (parentList == null)
            return;

        // Any click on a bound card clears its new flag and hides the new mark.
        curData.isNew = false;
        newMark.alpha = 0;

        // Hero, Team and Arena cards pass straight to SelectHeroItem. Upgrade cards pass only
        // heroes not in a team and otherwise show a confirm-only notice. Other types do nothing.
        switch (type)
        {
            case HeroItemType.Hero: parentList.SelectHeroItem(this); break;
            case HeroItemType.Upgrade:
                if (IsOrganized() == false)
                    parentList.SelectHeroItem(this);
                else
                {
                    DialogueParameter dp = new DialogueParameter();
                    dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
                    dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NotTrade");
                    dp.spriteName = "icon_negative";
                    PopUpDialogue.instance.AddDialogueParameter(dp);
                }
                break;
            case HeroItemType.Team:
                parentList.SelectHeroItem(this);
                break;
            case HeroItemType.Arena:
                parentList.SelectHeroItem(this);
                break;
        }
    }

    /// <summary>
    /// A hero counts as organized when its teamid is other than -1; an empty card never does.
    /// </summary>
    public bool IsOrganized()
    {
        if (curData == null)
            return false;

        if (curData.teamid.Value == -1)
            return false;

        return true;
    }

    /// <summary>
    /// Hero cards of team members get the disable color and the navigation mark, and Team cards get
    /// only the color. Upgrade and other types keep their current color.
    /// </summary>
    public void ControlCheckMark()
    {
        switch (type)
        {
            case HeroItemType.Hero:
                if (IsOrganized())
                {
                    SlotColorChagne(SlotColor.disable_color);
                    navigateMark.SetActive(true);
                }
                else
                {
                    SlotColorChagne(SlotColor.base_color);
                    navigateMark.SetActive(false);
                }
                break;
            case HeroItemType.Upgrade: break;
            case HeroItemType.Team:
                if (IsOrganized())
                    SlotColorChagne(SlotColor.disable_color);
                else
                    SlotColorChagne(SlotColor.base_color);
                break;
        }
    }

    private void SlotColorChagne(SlotColor color)
    {
        switch (color)
        {
            case SlotColor.base_color: sprSlot.color = baseColor; break;
            case SlotColor.disable_color: sprSlot.color = disableColor; break;
            case SlotColor.orange_color: sprSlot.color = ColorOrange; break;
            case SlotColor.select_color: sprSlot.color = selectColor; break;
			case SlotColor.red_color : sprSlot.color = ColorRed; break;
        }
    }

    public enum SlotColor
    {
        base_color, select_color, disable_color, orange_color, red_color
    }

    /// <summary>
    /// For a Hero card of a team member, the navigation sprite and label take the new slot color so
    /// that they match it.
    /// </summary>
    public void Select(SlotColor color = SlotColor.select_color)
    {
        isSelected = true;
        SlotColorChagne(color);
        checkMark.SetActive(true);

        if (IsOrganized() && type == HeroItemType.Hero)
        {
            sprNavigate.color = sprSlot.color;
            lblNavigate.color = sprSlot.color;
        }
    }
    /// <summary>
    /// Always returns the slot to base color, even for a team member that ControlCheckMark had set
    /// to the disable color.
    /// </summary>
    public void Deselect()
    {
        isSelected = false;
        SlotColorChagne(SlotColor.base_color);
        checkMark.SetActive(false);

        // Resets the navigation colors that Select tinted.
        if (IsOrganized() && type == HeroItemType.Hero)
        {
            sprNavigate.color = Color.white;
            lblNavigate.color = Color.white;
        }
    }

    public void OnClick_SkillOptionInfo()
    {
        // Each call instantiates a new popup and fills it from curData.
        GameObject inst = (GameObject)Instantiate(skilloptioninfo_prefab);
        Popup_HeroSkillOptionInfo info_popup = inst.GetComponent<Popup_HeroSkillOptionInfo>();
        info_popup.Setting(curData);
    }
}
