/*
 * Drives a hero detail and training panel. OnSelectHero looks up a hero by uid, binds it with
 * SetCurHero, opens the panel and calls RefreshData to fill every widget. SetCurHero subscribes
 * the OnModify_ handlers to the hero's change events, so later changes to name, tier, stats,
 * level, description, parts or skill redraw only the affected widgets. The Request_ methods are
 * button responses: each runs client checks, shows a dialogue when one fails, and otherwise opens
 * a sub-popup or, for tier up, asks for confirmation before sending a server request. A successful
 * tier up fetches the hero, inventory and team again through the data manager.
 */
using UnityEngine;
using TheLogData;

public class PopUpTraining : PopUpPanel
{

    //배경
    UITexture	tex_bg;

    /// <summary>
    /// The hero this panel is subscribed to; replace it only through SetCurHero, which keeps the
    /// event subscriptions matched.
    /// </summary>
    [HideInInspector]
    public TheLogData.Hero curHero;

    //정보 레이블
    public UILabel lblName;
    public UILabel lblLv;

    public UILabel	lblBp;
    public UILabel	lblTp;
    public UILabel	lblEp;

    //bp 애니메이션
    public TweenScale	ta_Lv;
    /// <summary>
    /// Each tween is rewound and replayed by its OnModify_ handler, so it plays again on every
    /// change and not just the first.
    /// </summary>
    public TweenScale	ta_Bp;
    public TweenScale	ta_Tp;
    public TweenScale	ta_Ep;

    //티어 마크
    public TierMark		tierMark;
    //캐릭터 설명
    public UILabel		lblDescription;

    //캐릭터
    public Character	character;
    //스킬 선택 버튼 매트
    public SkillIcon[] skillIcon;
    public UILabel		lblSkillName;
    public UILabel		lblSkillDesc;

    public UIButton btn_skillup;
    public UILabel lbl_SkillbookQty;

    //티어 업그레이드 패널
    public UISprite		sprTierUpgradeIcon;
	public UISprite sprTierUpgradeIconMini;
    public UILabel		lblTierUpItemCount;
    public UILabel		lblTierUpgradeDesc;
    public UIButton 	btn_tierup;

    //영웅 훈련 패널
    public UILabel		lblTrainingBook;
    public UILabel		lblTrainingDesc;
    public UILabel		lblTrainingBookCount;
    public UIButton		btn_training;

    //레벨업 트레이닝
    public PopUpLevelUp popup_level_up;

    //패밀리어 스킬 변경
    public PopUpSkillChange popup_skill_change;
    public PopUp_HeroOptionChange popup_herooptionchange;


	/// <summary>
	/// SetTierUpgradeStatus keeps only one of these two groups active, and shows the option change
	/// group only for a named hero at tier 5.
	/// </summary>
	public GameObject obj_optionchange;
	public GameObject obj_tierup;

    //----------------------------------------------------------------
    //멤버
    int curHeroId = -1;


    /// <summary>
    /// The background texture sits on this same GameObject, and Request_Open and Request_Close show
    /// and hide it through its alpha. Awake must therefore run before either of them.
    /// </summary>
    void Awake()
    {
        tex_bg = gameObject.GetComponent< UITexture >();
    }

    public override void Request_Open()
    {
        base.Request_Open();
        tex_bg.alpha = 1;
    }

    public override void Request_Close()
    {
        base.Request_Close();
        tex_bg.alpha = 0;
    }

    /// <summary>
    /// A null hero is ignored and the previous binding stays. Otherwise the old hero's handlers are
    /// removed first, so the panel stops reacting to a hero it no longer shows. Selecting the same
    /// hero again also leaves each handler subscribed once.
    /// </summary>
    public void SetCurHero( Hero hero )
    {
        if( hero == null ) return;
        if( curHero != null )
        {
            curHero.name.onModifyData -= OnModify_Name;
            curHero.tier.onModifyData -= OnModify_Tier;
            curHero.bp.onModifyData -= OnModify_BP;
            curHero.tp.onModifyData -= OnModify_TP;
            curHero.ep.onModifyData -= OnModify_EP;
            curHero.level.onModifyData -= OnModify_LV;
            curHero.desc.onModifyData -= OnModify_Desc;
            curHero.onUpdateParts -= OnUpdate_Parts;
            curHero.skill.onModifyData -= OnModify_Skill;
        }

        curHero = hero;

        //변경되는 사항 연결.
        curHero.name.onModifyData += OnModify_Name;
        curHero.tier.onModifyData += OnModify_Tier;
        curHero.bp.onModifyData += OnModify_BP;
        curHero.tp.onModifyData += OnModify_TP;
        curHero.ep.onModifyData += OnModify_EP;
        curHero.level.onModifyData += OnModify_LV;
        curHero.desc.onModifyData += OnModify_Desc;
        curHero.onUpdateParts += OnUpdate_Parts;
        curHero.skill.onModifyData += OnModify_Skill;
    }

    /// <summary>
    /// Stores the uid, then binds, opens and fills the panel. RefreshData runs last because it
    /// reads the curHero that SetCurHero has just set.
    /// </summary>
    public void OnSelectHero(int uid)
    {
        curHeroId = uid;
        SetCurHero( Singleton<TheLog_DataManager>.instance.GetHeroData(uid) );
        Request_Open();
        RefreshData();
    }

    public void RefreshData()
    {
        // Calls each change handler directly with the current values, so every widget shows this
        // hero without waiting for an event. The three Set...Status calls then redraw the
        // item-based panels.
        OnModify_Name( curHero.name );
        OnModify_LV( curHero.level );
        OnModify_BP( curHero.bp);
        OnModify_TP( curHero.tp);
        OnModify_EP( curHero.ep);
        OnModify_Desc (curHero.desc);
        OnUpdate_Parts( curHero.character_parts );
        OnModify_Skill( curHero.skill );
        OnModify_Tier( curHero.tier );
        SetTierUpgradeStatus();
        SetTrainingStatus();
        SetSkillStatus();
    }

    //-----------------------------------여기서부턴 세팅-------------------------------
    //티어업 세팅
    void SetTierUpgradeStatus()
    {
		// The default layout is the tier up group; only the tier 5 branch below swaps in the
		// option change group.
		obj_tierup.SetActive(true);
		obj_optionchange.SetActive(false);

        // An unnamed hero gets a fixed placeholder icon, a notice text and "-" as its count
        // instead of an item lookup.
        if( !curHero.isNamed )
        {
            sprTierUpgradeIcon.spriteName = "icon_item045";
            sprTierUpgradeIconMini.spriteName = "icon_item045";
            lblTierUpgradeDesc.text = Singleton<LocalizeSystem>.instance.GetSystemText( "HeroDetail_NotTierUp" );
            lblTierUpItemCount.text = "-";
            return;
        }

        // At tier 5 the tier up group is hidden and the option change group shown instead,
        // matching Request_TierUp, which refuses tiers of 5 and above.
        if( curHero.tier.Value == 5 )
        {
            obj_tierup.SetActive(false);
            obj_optionchange.SetActive(true);
            return;
        }
        else
        {
            // The material item id follows the tier. For tier 2 it is 41 + 2 = 43, and "d3" pads
            // it to three digits, so the sprite becomes "icon_item043".
            int tierUpItemID = 41 + curHero.tier.Value;

            sprTierUpgradeIcon.spriteName = "icon_item" + tierUpItemID.ToString("d3");
            sprTierUpgradeIconMini.spriteName = "icon_item" + tierUpItemID.ToString("d3");
            lblTierUpgradeDesc.text = Singleton<CSVDataManager>.instance.GetItemInfo( tierUpItemID ).description;
            // Shows how many of that item the user holds, with group separators from "n0".
            lblTierUpItemCount.text = Singleton<TheLog_DataManager>.instance.Data_UserInfo.GetItemCount( tierUpItemID ).ToString("n0");
        }
    }
    //트레이닝 세팅
    public void SetTrainingStatus()
    {
        lblTrainingBook.text = Singleton<LocalizeSystem>.instance.GetSystemText( "HeroDetail_TrainingBook" );
        // Item 41 is counted here, and it is also the item Request_ExpUp requires.
        lblTrainingBookCount.text = Singleton<TheLog_DataManager>.instance.Data_UserInfo.GetItemCount( 41 ).ToString("n0");

        // At max level the item description is replaced by a max level notice.
        if( curHero.IsMaxLevel() )
            lblTrainingDesc.text = Singleton<LocalizeSystem>.instance.GetSystemText( "HeroDetail_MaxLevel" ); 
        else
            lblTrainingDesc.text = Singleton<CSVDataManager>.instance.GetItemInfo( 41).description;
    }

    //스킬 바꾸기 세팅
    public void SetSkillStatus()
    {
        // Shows the held count of item 40 with group separators.
        lbl_SkillbookQty.text = Singleton<TheLog_DataManager>.instance.Data_UserInfo.GetItemCount( 40 ).ToString("n0");
    }

    //-----------------------------------------------여기서부턴 반응---------------------------------------
    public void Request_SkillUp()
    {
        //미명명 캐릭이면?.
        if( !curHero.isNamed )
        {
            // An unnamed hero cannot change skills; the dialogue only informs the user, and the
            // method returns.
            DialogueParameter dc = new DialogueParameter();
            dc.message = Singleton<LocalizeSystem>.instance.GetSystemText( "Msg_Desc_NoSkill" );
            dc.spriteName = "icon_border";
            dc.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            PopUpDialogue.instance.AddDialogueParameter( dc );
            return;
        }

        // Hero ids 901, 902 and 903 are excluded from skill change and get their own message.
        if( (curHero.heroid.Value == 901) || (curHero.heroid.Value == 902) ||(curHero.heroid.Value == 903) )
        {
            DialogueParameter d = new DialogueParameter();
            d.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            d.spriteName = "icon_border";
            d.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_CanNotChangeBardSkill");
            PopUpDialogue.instance.AddDialogueParameter( d );
            return;
        }

        // Passes the hero's UID and current skill id to the skill change popup.
        popup_skill_change.Request_Open( curHero.UID.Value, curHero.skill.id.Value );
    }

    /// <summary>
    /// 영웅 승급.
    /// </summary>
    public void Request_TierUp()
    {
        //미명명 캐릭 티어업 불가시.
        if( !curHero.isNamed )
        {
            // The checks run in this order: unnamed, tier 5 or above, not at max level, missing
            // material. The first failure shows its message and stops.
            DialogueParameter dc = new DialogueParameter();
            dc.message = Singleton<LocalizeSystem>.instance.GetSystemText( "Msg_Desc_TierUpUnnamedHero" );
            dc.spriteName = "icon_negative";
            dc.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            PopUpDialogue.instance.AddDialogueParameter( dc );
            return;
        }

        //티어 5 이상이면 더는 없다.
        if( curHero.tier.Value >= 5 )
        {
            DialogueParameter dc = new DialogueParameter();
            dc.message = Singleton<LocalizeSystem>.instance.GetSystemText( "Msg_Desc_MaxTier" );
            dc.spriteName = "icon_negative";
            dc.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            PopUpDialogue.instance.AddDialogueParameter( dc );
            return; 
        }

        //최대 레벨이 안되면 티어업 불가
        if( !curHero.IsMaxLevel() )
        {
            DialogueParameter dc = new DialogueParameter();
            dc.message = Singleton<LocalizeSystem>.instance.GetSystemText( "Msg_Desc_TierUpNotMaxLevel" );
            dc.spriteName = "icon_negative";
            dc.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            PopUpDialogue.instance.AddDialogueParameter( dc );
            return;
        }

        //재료 검사.
        int tierUpItemID = 41 + curHero.tier.Value;

        // Needs at least one of the item for the current tier, which is the same id
        // SetTierUpgradeStatus shows, for example item 44 at tier 3.
        if( !Singleton<TheLog_DataManager>.instance.Data_UserInfo.HasItem( tierUpItemID, 1 ) )
        {
            DialogueParameter dc = new DialogueParameter();
            dc.message = Singleton<LocalizeSystem>.instance.GetSystemText( "Msg_Desc_NeedTierUpItem" );
            dc.spriteName = "icon_negative";
            dc.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            PopUpDialogue.instance.AddDialogueParameter( dc );
            return;
        }
        
        // The YES_OR_NO dialogue calls back Response_TierUp on this GameObject by name, so
        // renaming that method breaks the confirmation.
        DialogueParameter dp = new DialogueParameter();
        dp.message = Singleton<LocalizeSystem>.instance.GetSystemText( "Msg_Desc_TierUp" );
        dp.spriteName = "icon_border";
        dp.type = DIALOGUE_TYPE.YES_OR_NO;
        dp.target = gameObject;
        dp.methodName = "Response_TierUp";
        PopUpDialogue.instance.AddDialogueParameter( dp );
    }

    public void Response_TierUp( bool flag )
    {
        // A No answer sends nothing.
        if( flag == false )
            return;

        // The request carries the hero's UID, and the server's answer goes to Result_TierUpHero.
        LogNetworkController.instance.TierUpHero( curHero.UID.Value, Result_TierUpHero );
    }

    void Result_TierUpHero( Log_ProtoBuf_Data.Int32Value data )
    {
        // Result 0 is success. The hero is fetched again by the id returned in data.value, along
        // with the inventory, and the team is fetched too when teamid is not -1.
        if( data.response.result == 0 )
        {
            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_hero_tier_up);
            Singleton<TheLog_DataManager>.instance.Request_GetHero(data.value);
            Singleton<TheLog_DataManager>.instance.Request_GetInventory( true, gameObject );

            if( curHero.teamid.Value != -1 )
            {
                Singleton<TheLog_DataManager>.instance.Request_GetTeam( curHero.teamid.Value );
            }
        }
        else if( data.response.result == -2 )
        {
            // Each negative code from -2 to -5 maps to a message that matches one of the client
            // checks in Request_TierUp, and -6 reports a failed item use. Any other code shows
            // nothing.
            DialogueParameter dc = new DialogueParameter();
            dc.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dc.spriteName = "icon_border";
            dc.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_MaxTier");
            PopUpDialogue.instance.AddDialogueParameter( dc );
        }
        else if( data.response.result == -3 )
        {
            DialogueParameter dc = new DialogueParameter();
            dc.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dc.spriteName = "icon_border";
            dc.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_TierUpUnnamedHero");
            PopUpDialogue.instance.AddDialogueParameter( dc );
        }
        else if( data.response.result == -4 )
        {
            DialogueParameter dc = new DialogueParameter();
            dc.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dc.spriteName = "icon_border";
            dc.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_TierUpNotMaxLevel" );
            PopUpDialogue.instance.AddDialogueParameter( dc );
        }
        else if( data.response.result == -5 )
        {
            DialogueParameter dc = new DialogueParameter();
            dc.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dc.spriteName = "icon_border";
            dc.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NotHaveItem");
            PopUpDialogue.instance.AddDialogueParameter( dc );
        }
        else if( data.response.result == -6 )
        {
            DialogueParameter dc = new DialogueParameter();
            dc.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dc.spriteName = "icon_border";
            dc.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_UseItemFail");
            PopUpDialogue.instance.AddDialogueParameter( dc );
        }
    }

    //인벤토리 정보.
    public void NotifyGetInventory()
    {
        // Redraws every widget, including the item counts in the tier up, training and skill
        // panels.
        RefreshData();
    }

    //레벨업 시도. 반응.
    public void Request_ExpUp()
    {
        // Level up is refused at max level or when the user holds no item 41; otherwise the level
        // up popup takes over.
        if( curHero.IsMaxLevel() )
        {
            DialogueParameter dc = new DialogueParameter();
            dc.message = Singleton<LocalizeSystem>.instance.GetSystemText( "Msg_Desc_MaxLevelHero" );
            dc.spriteName = "icon_negative";
            dc.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            PopUpDialogue.instance.AddDialogueParameter( dc );
            return;
        }

        if( !Singleton<TheLog_DataManager>.instance.Data_UserInfo.HasItem( 41, 1 ) )
        {
            DialogueParameter dc = new DialogueParameter();
            dc.message = Singleton<LocalizeSystem>.instance.GetSystemText( "Msg_Desc_NeedTrainingBook" );
            dc.spriteName = "icon_negative";
            dc.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            PopUpDialogue.instance.AddDialogueParameter( dc );
            return;
        }

        popup_level_up.Request_Open();
    }

    public void OnClick_OptionChange()
    {

        // Hands the bound hero object itself, not its uid, to the option change popup.
        popup_herooptionchange.Request_Open( curHero );

    }
    //------------------------------------여기서부턴 이벤트 응답-----------------------------------------
    void OnModify_Name( SecureVariable.SecureVar< string > value )
    {
        lblName.text = value.Value;
    }

    void OnModify_Tier( SecureVariable.SecureVar< int > value )
    {
        // A tier change can also switch between the tier up and option change groups, so the
        // status panel is rebuilt as well as the mark.
        tierMark.SetTierMark( value.Value );
        SetTierUpgradeStatus();
    }

    void OnModify_BP( SecureVariable.SecureVar< int > value )
    {
        // "N0" adds group separators, so 12345 shows as 12,345 under a culture that uses commas.
        // The tween is rewound before it plays so it replays on every change.
        lblBp.text = value.Value.ToString( "N0" );
        ta_Bp.ResetToBeginning();
        ta_Bp.PlayForward();
    }

    void OnModify_TP( SecureVariable.SecureVar< int > value )
    {
        lblTp.text = value.Value.ToString( "N0" );
        ta_Tp.ResetToBeginning();
        ta_Tp.PlayForward();
    }

    void OnModify_EP( SecureVariable.SecureVar< int > value )
    {
        lblEp.text = value.Value.ToString( "N0" );
        ta_Ep.ResetToBeginning();
        ta_Ep.PlayForward();
    }

    void OnModify_LV( SecureVariable.SecureVar< int > value )
    {
        // Reads the max level and experience percent from curHero rather than from value. At max
        // level this shows for example "30 (Max)". Otherwise it shows the level plus the percent
        // to one decimal, so 45.67 gives "12 (Exp 45.7%)".
        if( curHero.IsMaxLevel() )
        {
            lblLv.text = value.Value + " (Max)";
        }
        else
        {
            lblLv.text = value.Value.ToString( "n0" );
            lblLv.text += " (Exp " + curHero.GetHeroExpPercent().ToString( "F1" ) + "%)";
        }

        ta_Lv.ResetToBeginning();
        ta_Lv.PlayForward();
    }

    void OnModify_Desc( SecureVariable.SecureVar< string > value )
    {
        lblDescription.text = value.Value;
    }

    //파츠가 변경되었다면?.
    public void OnUpdate_Parts( System.Collections.Generic.Dictionary< Character_Parts, string > parts )
    {
        // The pivot reset runs after the image is set, so it applies to the new parts.
        character.SetCharacterImage ( parts );
        character.ResetBottomPivot();
    }

    //티어 값 그냥 업데이트.
    public void UpdateTier( int tier )
    {
        // Sets only the mark, unlike OnModify_Tier, which also rebuilds the tier up panel.
        tierMark.SetTierMark( tier );
    }

    public void OnModify_Skill( Skill value )
    {
        // Every skill icon gets the same id, including 0.
        int id = value.id.Value;

        //스킬 매트 설정.
        for( int i = 0; i < skillIcon.Length; ++i )
            skillIcon[i].SetIconID( id );

        //스킬이 없는가?
        if( id == 0 )
        {
            // Id 0 means no skill, shown as a localized notice with an empty description.
            lblSkillName.text = Singleton<LocalizeSystem>.instance.GetSystemText( "HeroDetail_NoSkill" );
            lblSkillDesc.text = string.Empty;
        }
        else
        {
            skillTable.Row info = Singleton<CSVDataManager>.instance.GetSkillInfo( id );
            // If the table row is missing, the previous name and description stay in place,
            // although the icons above are already updated.
            if( info == null ) return;

            lblSkillName.text = info.name;
            lblSkillDesc.text = info.description;
        }
    }
}
