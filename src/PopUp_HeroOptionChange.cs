/*
 * Shows a hero's enhancement options and lets the player reroll either the option in a chosen slot
 * or its value, each at the cost of one consumable item. Request_Open stores the hero and fills
 * the slot icons, and OnClick_Option picks a slot, which sets curSelectSlot and the two active_*
 * flags. The change buttons check those flags and item stock, then ask for a yes/no confirmation.
 * On yes the request goes to the server. On success the hero is fetched again, one item is taken
 * from the local count, and NotifyGetHero rebuilds the view. Closing resets the selection state.
 */
using UnityEngine;
using Log_ProtoBuf_Data;

public class PopUp_HeroOptionChange : PopUpPanel
{
    public UISprite sprBG;

    public HeroOptionIcon[] options;
    public UIToggle[] toggle_options;
    public HeroOptionIcon select_option;
    public UILabel select_optionname;
    public UILabel select_optiondesc;
    public UILabel select_optionminmax;
    public UILabel lbl_optionchanger_qty;
    public UILabel lbl_valuechanger_qty;

    /// <summary>
    /// Hero being edited. It is set only by Request_Open, and every build and request method reads
    /// it.
    /// </summary>
    TheLogData.Hero curHero = null;
    /// <summary>
    /// Index of the selected slot, or -1 when no slot may be changed. The click handlers refuse to
    /// act while it is -1.
    /// </summary>
    int curSelectSlot = -1;
    /// <summary>
    /// Set by BuildSelectOption when the selected slot may have its option rerolled.
    /// </summary>
    bool active_optionchange = false;
    /// <summary>
    /// Set only when the selected slot holds an option that exists in the option table, so its
    /// value can be rerolled.
    /// </summary>
    bool active_valuechange = false;
    
    void Awake ()
    {
        // Starts with the background hidden; Request_Open and Request_Close toggle this alpha.
        sprBG.alpha = 0;
    }
    
    public void OnClick_Close()
    {
        Request_Close();
    }

    /// <summary>
    /// Asks for confirmation only when a rerollable slot is selected and the player owns at least
    /// one option-change item; otherwise it shows a lack-of-item notice.
    /// </summary>
    public void OnClick_OptionChange()
    {
        if (curSelectSlot != -1 && active_optionchange && curHero != null)
        {
            if (Singleton<TheLog_DataManager>.instance.Data_UserInfo.HasItem((int)ITEM.OPTION_CHANGE))
            {
                DialogueParameter DP = new DialogueParameter();
                DP.type = DIALOGUE_TYPE.YES_OR_NO;
                DP.target = gameObject;
                DP.spriteName = "icon_border";
                DP.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_HeroOptionChange");
                // The dialogue is given the method by name. Request_OptionChange takes the
                // player's answer as its bool, so renaming that method breaks this link.
                DP.methodName = "Request_OptionChange";
                PopUpDialogue.instance.AddDialogueParameter(DP);
            }
            else
            {
                DialogueParameter DP = new DialogueParameter();
                DP.type = DIALOGUE_TYPE.CONFIRM_ONLY;
                DP.spriteName = "icon_border";
                DP.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Error_HeroOption_ChangeItemLack");
                PopUpDialogue.instance.AddDialogueParameter(DP);
            }
        }
    }

    /// <summary>
    /// Same flow as OnClick_OptionChange, but it uses the value-change item and the
    /// active_valuechange flag.
    /// </summary>
    public void OnClick_ValueChange()
    {
        if (curSelectSlot != -1 && active_valuechange && curHero != null)
        {
            if (Singleton<TheLog_DataManager>.instance.Data_UserInfo.HasItem((int)ITEM.OPTION_VALUE_CHANGE))
            {
                DialogueParameter DP = new DialogueParameter();
                DP.type = DIALOGUE_TYPE.YES_OR_NO;
                DP.target = gameObject;
                DP.spriteName = "icon_border";
                DP.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_HeroOptionValueChange");
                // Has to match the method name Request_ValudeChange exactly as it is spelled.
                DP.methodName = "Request_ValudeChange";
                PopUpDialogue.instance.AddDialogueParameter(DP);
            }
            else
            {
                DialogueParameter DP = new DialogueParameter();
                DP.type = DIALOGUE_TYPE.CONFIRM_ONLY;
                DP.spriteName = "icon_border";
                DP.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_HeroOptionValueChangeItemLack");
                PopUpDialogue.instance.AddDialogueParameter(DP);
            }
        }
    }

    /// <summary>
    /// Runs only on a yes answer and sends the hero UID with the selected slot. It uses
    /// curSelectSlot as it stands when the answer arrives.
    /// </summary>
    void Request_OptionChange(bool bflag)
    {
        if (bflag)
        {
            LogNetworkController.instance.HeroChangeGradeOption(curHero.UID.Value, curSelectSlot, Response_OptionChange);
        }
    }

    void Request_ValudeChange(bool bflag)
    {
        if (bflag)
        {
            LogNetworkController.instance.HeroChangeGradeOptionValue(curHero.UID.Value, curSelectSlot, Response_ValueChange);
        }
    }
    
    /// <summary>
    /// On success the hero is refreshed and one item is removed from the local count, without a
    /// full item reload, so the quantity labels change at once. ERROR_26_131401 has its own
    /// message; any other result shows a generic error.
    /// </summary>
    void Response_OptionChange(HeroChangeGradeOptionResult data)
    {
        if (data.response.result == (int)Define.RESULT_CODE.SUCCESS)
        {
            // Passing this gameObject lets the data manager report back when the hero arrives;
            // NotifyGetHero then redraws from the new data.
            Singleton<TheLog_DataManager>.instance.Request_GetHero(data.id, gameObject);
            Singleton<TheLog_DataManager>.instance.Data_UserInfo.AddItem((int)ITEM.OPTION_CHANGE, -1);
            UpdateItemQty();
        }
        else if (data.response.result == (int)Define.RESULT_CODE.ERROR_26_131401)
        {
            DialogueParameter DP = new DialogueParameter();
            DP.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            DP.spriteName = "icon_border";
            DP.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Error_HeroOptionChange_DepatureHero");
            PopUpDialogue.instance.AddDialogueParameter(DP);
        }
        else
        {
            DialogueParameter DP = new DialogueParameter();
            DP.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            DP.spriteName = "icon_border";
            DP.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Error_HeroOptionChange_Default");
            PopUpDialogue.instance.AddDialogueParameter(DP);
        }
    }

    /// <summary>
    /// Mirrors Response_OptionChange for value rerolls, taking one value-change item on success.
    /// </summary>
    void Response_ValueChange(HeroChangeGradeOptionResult data)
    {
        if (data.response.result == (int)Define.RESULT_CODE.SUCCESS)
        {
            Singleton<TheLog_DataManager>.instance.Request_GetHero(data.id, gameObject);
            Singleton<TheLog_DataManager>.instance.Data_UserInfo.AddItem((int)ITEM.OPTION_VALUE_CHANGE, -1);
            UpdateItemQty();
        }
        else if (data.response.result == (int)Define.RESULT_CODE.ERROR_26_131401)
        {
            DialogueParameter DP = new DialogueParameter();
            DP.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            DP.spriteName = "icon_border";
            DP.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Error_HeroOptionChange_DepatureHero");
            PopUpDialogue.instance.AddDialogueParameter(DP);
        }
        else
        {
            DialogueParameter DP = new DialogueParameter();
            DP.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            DP.spriteName = "icon_border";
            DP.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Error_HeroOptionValueChange_Default");
            PopUpDialogue.instance.AddDialogueParameter(DP);
        }
    }

    /// <summary>
    /// Called after a refreshed hero arrives. It rebuilds the icons and reselects the slot that was
    /// active, so the new option or value appears straight away.
    /// </summary>
    public void NotifyGetHero()
    {
        BuildOptions();
        BuildSelectOption(curSelectSlot);
    }

    /// <summary>
    /// Maps the clicked icon's grade to a slot: NORMAL is 0, MASTER is 1, LEGEND is 2. Any other
    /// grade is ignored.
    /// </summary>
    public void OnClick_Option(int grade)
    {
        if (grade == (int)GRADE.NORMAL)
            BuildSelectOption(0);
        else if (grade == (int)GRADE.MASTER)
            BuildSelectOption(1);
        else if (grade == (int)GRADE.LEGEND)
            BuildSelectOption(2);
    }

    /// <summary>
    /// Clears the previous selection before showing a new hero, so no slot is selected until the
    /// player clicks one.
    /// </summary>
    public void Request_Open(TheLogData.Hero herodata)
    {
        curSelectSlot = -1;
        active_optionchange = false;
        active_valuechange = false;
        curHero = herodata;

        BuildOptions();

        Request_Open();
    }

    /// <summary>
    /// Fills the icons from the hero's options in order; extra icons are blanked. For example, 3
    /// icons and 2 options set icons 0 and 1 and blank icon 2. A null or empty option list blanks
    /// every icon.
    /// </summary>
    void BuildOptions()
    {
        if (curHero == null) return;
        if (curHero.enhance_options == null || curHero.enhance_options.Count <= 0)
        {
            foreach (HeroOptionIcon ho in options)
            {
                ho.Blank();
            }
        }
        else
        {
            for (int i = 0; i < options.Length; i++)
            {
                if (i >= curHero.enhance_options.Count)
                {
                    options[i].Blank();
                }
                else
                {
                    options[i].Setting(curHero.enhance_options[i].id);
                }
            }
        }
        UpdateItemQty();
    }

    /// <summary>
    /// Resets the selection first. It then picks one of four cases: the hero has not reached the
    /// slot's grade (nothing can change); the option id is 0 (an empty slot, only an option
    /// reroll); the id is missing from the table (an error text, only an option reroll); or a known
    /// option (both rerolls).
    /// </summary>
    void BuildSelectOption(int slot)
    {
        active_optionchange = false;
        active_valuechange = false;

        curSelectSlot = -1;

        if (curHero == null)
        {
            select_option.Blank();
            select_optionname.text = string.Empty;
            select_optiondesc.text = string.Empty;
            select_optionminmax.text = string.Empty;
            return;
        }

        // The slot unlocks once the hero's enhance level reaches that icon's slotgrade. For
        // example, level 60 against a slotgrade of 60 unlocks it, while level 59 does not.
        if (curHero.enhance.Value >= options[slot].slotgrade)
        {
            if (curHero.enhance_options[slot].id == 0)
            {
                select_option.Blank();
                select_optionname.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Hero_Option_ValueInfo"), options[slot].slotgrade);
                select_optiondesc.text = Singleton<LocalizeSystem>.instance.GetSystemText("Hero_Option_ChangeAnnounce_1");
                select_optionminmax.text = string.Empty;

                curSelectSlot = slot;
                active_optionchange = true;
            }
            else
            {
                hero_optionTable.Row data = Singleton<CSVDataManager>.instance.GetHeroOption(curHero.enhance_options[slot].id);
                if (data == null)
                {
                    select_option.Blank();
                    select_optionname.text = Singleton<LocalizeSystem>.instance.GetSystemText("Hero_Option_InfoError");
                    select_optiondesc.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Hero_Option_InfoErorrDesc"), curHero.enhance_options[slot].id);
                    select_optionminmax.text = string.Empty;

                    curSelectSlot = slot;
                    active_optionchange = true;
                }
                else
                {
                    select_option.Setting(curHero.enhance_options[slot].id);
                    select_optionname.text = data.name;
                    // The option's description is a format string, and its {0} placeholder
                    // receives the rolled value.
                    select_optiondesc.text = string.Format(data.desc, curHero.enhance_options[slot].value);
                    select_optionminmax.text = string.Format(Singleton<CSVDataManager>.instance.GetSystemText("HeroOptionValueRange"), data.min_max);

                    curSelectSlot = slot;
                    active_optionchange = true;
                    active_valuechange = true;
                }
            }
        }
        else
        {
            // A locked slot leaves curSelectSlot at -1, so neither change button does anything.
            select_option.Blank();
            select_optionname.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Hero_Option_ValueInfo"), options[slot].slotgrade);
            select_optiondesc.text = Singleton<LocalizeSystem>.instance.GetSystemText("Hero_Option_ChangeAnnounce_2");
            select_optionminmax.text = string.Empty;
        }
    }

    void UpdateItemQty()
    {
        // N0 formats with group separators and no decimals, so 1234 shows as 1,234 under a culture
        // that groups with commas.
        lbl_optionchanger_qty.text = Singleton<TheLog_DataManager>.instance.Data_UserInfo.GetItemCount((int)ITEM.OPTION_CHANGE).ToString("N0");
        lbl_valuechanger_qty.text = Singleton<TheLog_DataManager>.instance.Data_UserInfo.GetItemCount((int)ITEM.OPTION_VALUE_CHANGE).ToString("N0");
    }
    
    public override void Request_Open()
    {
        base.Request_Open();

        sprBG.alpha = 1;
    }

    /// <summary>
    /// Clears the selection and its labels so a later open does not show the previous hero's slot.
    /// </summary>
    public override void Request_Close()
    {
        base.Request_Close();

        sprBG.alpha = 0;
        curSelectSlot = -1;
        active_optionchange = false;
        active_valuechange = false;

        select_option.Blank();
        select_optionname.text = string.Empty;
        select_optiondesc.text = string.Empty;
        select_optionminmax.text = string.Empty;
    }
}
