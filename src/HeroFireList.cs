/*
 * Collects hero ids picked for removal and mirrors them in the count label, the HeroFireItem slots
 * and an overflow dot. Request_RemoveHero asks for confirmation and then sends the whole id list
 * to the server. On success the ids the server returns leave the local hero data and the popup
 * closes. Opening and closing reset the ids, the slots and the selection in ui_heroList.
 */
using UnityEngine;
using System.Collections.Generic;
using Log_ProtoBuf_Data;

public class HeroFireList : PopUpPanel {

    public UIPanel panel;
    public GameObject dot;
    public UILabel lblCount;
    public UI_HeroList ui_heroList;
    public HeroSelectView hsv;

    //Data
    public List<int> fireIdList = new List<int>();

    public List<HeroFireItem> itemList = new List<HeroFireItem>();

    public void AddId(int id)
    {
        // The open request comes before the id is recorded, because Open_Panel clears fireIdList
        // and every slot.
        if (!isOpen)
            Request_Open();

        // After any open request, a duplicate id changes nothing, not even the label or the sound.
        if (fireIdList.Contains(id))
            return;

        fireIdList.Add(id);
        // The [54FF63FF]…[-] NGUI markup colors only the count between the two localized texts.
        lblCount.text = string.Format("{0}[54FF63FF]{1}[-]{2}",
            Singleton<LocalizeSystem>.instance.GetSystemText("Fire_SelectedHero"),
            fireIdList.Count,
            Singleton<LocalizeSystem>.instance.GetSystemText("HeroCount"));

        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_hero_trade_on);

        // From the twelfth id on, the id is counted and kept for the server request but gets no
        // slot, and the dot is shown instead.
        if (fireIdList.Count >= 12)
        {
            dot.SetActive(true);
        }
        else
        {
            for (int i = 0; i < itemList.Count; ++i)
            {
                if (itemList[i].profilePanel.alpha == 0)
                {
                    itemList[i].AddItem(id);
                    break;
                }
            }
        }
    }
    public void RemoveId(int id)
    {
        // Finds the slot showing this hero by UID; an id that never got a slot is only removed
        // from fireIdList.
        for (int i = 0; i < itemList.Count; ++i)
        {
            if (itemList[i].curHero != null)
            {
                if (id == itemList[i].curHero.UID.Value)
                {
                    itemList[i].RemoveItem();
                    break;
                }
            }
        }

        fireIdList.Remove(id);
        lblCount.text = string.Format("{0}[54FF63FF]{1}[-]{2}",
            Singleton<LocalizeSystem>.instance.GetSystemText("Fire_SelectedHero"),
            fireIdList.Count,
            Singleton<LocalizeSystem>.instance.GetSystemText("HeroCount"));

        if (fireIdList.Count < 12)
            dot.SetActive(false);

        // Removing the last id closes the popup.
        if (fireIdList.Count == 0)
            Request_Close();

        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_hero_deselect);
    }
    
    public void Request_RemoveHero()
    {
        DialogueParameter dp = new DialogueParameter();
        dp.type = DIALOGUE_TYPE.YES_OR_NO;
        dp.target = gameObject;
        dp.spriteName = "icon_negative";
        dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_HeroFire");
        dp.methodName = "RemoveDP_Response";

        PopUpDialogue.instance.AddDialogueParameter(dp);
    }
    void RemoveDP_Response(bool result)
    {
        // Sends every id in fireIdList, including ids that have no slot.
        if (result)
            LogNetworkController.instance.RemoveHero(fireIdList, Result_RemoveHero);
    }
    void Result_RemoveHero(IntegerList data)
    {
        // Result 0 is success; the ids removed locally are the ones the server returned in
        // data.values, not fireIdList.
        if (data.response.result == 0)
        {
            Singleton<TheLog_DataManager>.instance.Data_HeroList.RemoveHeroes(data.values);
            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_hero_fire);

            if (hsv.isOpen)
                hsv.Close_Panel();

            Request_Close();
        }
    }

    public override void Request_Open()
    {
        // Repeat requests are ignored while the popup is open, so AddId can call this for every
        // id.
        if (isOpen)
            return;

        base.Request_Open();
    }
    public override void Request_Close()
    {
        base.Request_Close();
    }

    public override void Open_Panel()
    {
        base.Open_Panel();

        ui_heroList.DeselectAllItem();
        panel.alpha = 1;
        fireIdList.Clear();

        foreach (HeroFireItem i in itemList) { i.RemoveItem(); }
        dot.SetActive(false);
    }
    public override void Close_Panel(bool isEffect = true)
    {
        base.Close_Panel();

        // Clears the hero list's selection state and rebinds it so that its items redraw
        // unselected.
        ui_heroList.DeselectAllItem();
        ui_heroList.selectIDs.Clear();
        ui_heroList.DataBind();

        panel.alpha = 0;

        lblCount.text = string.Format("{0}[54FF63FF]{1}[-]{2}",
            Singleton<LocalizeSystem>.instance.GetSystemText("Fire_SelectedHero"),
            0,
            Singleton<LocalizeSystem>.instance.GetSystemText("HeroCount"));

        fireIdList.Clear();

        foreach (HeroFireItem i in itemList) { i.RemoveItem(); }
        dot.SetActive(false);
    }
}
