/*
 * Fills one timeline row from a TimelineData record, applies that record's rewards to the player's
 * data, and handles voting and sharing for it. SetData is the entry point. When its index is
 * greater than the last one, it first runs PlayerCompensation on the record it is about to
 * replace. It then clears the labels, picks a profile layout from the sender string, appends gold,
 * honor and evil lines, and updates the item, info image and button rows. The curData field is
 * shared by every later handler, so the vote, share and upload methods act on whichever record
 * SetData bound last. LateUpdate watches heightInfo and calls resizeFunc whenever its height
 * changes.
 */
using UnityEngine;
using System.Collections;
using System;

using Log_ProtoBuf_Data;
using LitJson;
using TheLogData;

/// <summary>
/// The inspector references are used without null checks, except tierEdge_Item and lb_Item_Count,
/// which are tested before each use in SetItemImage.
/// </summary>
public class TimeLine_ContentItem : MonoBehaviour
{
    /// <summary>
    /// Used only from PlayerCompensation. It receives the summary of each applied reward, refreshes
    /// the notifier, and supplies the adventure manager that adventure rewards and gate moves are
    /// passed to.
    /// </summary>
    public TimeLineManager timeLineManager;

    public UISprite spr_ProfileImgBG;

    /// <summary>
    /// Three alternative profile slots. Each sender layout activates exactly one of them, except
    /// the "none" layout, which hides all three.
    /// </summary>
    public Character character;
    public Symbol symbol;
    public UISprite npcimg;

    public UILabel lb_Name;
    public UILabel lb_Team;
    public UILabel lb_DateTime;
    public UILabel lb_Desc;
    public UILabel lb_Tag;

    /// <summary>
    /// The item and info image backgrounds are shown or hidden through their scale. The item row is
    /// collapsed by an X scale of 0 and the info image by a Y scale of 0.
    /// </summary>
    public UISprite spr_Item_bg;
    public UISprite spr_Item;
    public TierEdge tierEdge_Item;
    public UILabel lb_Item_Count;
    public UISprite spr_InfoImg_bg;
    public UISprite spr_InfoImg;

    /// <summary>
    /// Read every LateUpdate. Any change in its height since the last frame triggers UpdateHeight.
    /// </summary>
    public UIWidget heightInfo;
    /// <summary>
    /// Parent of the vote and share buttons. UpdateBtnInfo collapses it to a Y scale of 0 when
    /// neither voting nor sharing applies.
    /// </summary>
    public UIWidget Btn_widget;

    //투표와 로그 선택
    public UIButton vote_yes;
    public UIButton vote_no;
    public UIButton btn_share;
    public UIButton btn_shareWithMemo;
    public UIButton btn_shareTwitter;
    public UIButton btn_shareFacebook;
    public UIButton btn_shareInstagram;

    /// <summary>
    /// ShowEffect sets its alpha to 0.5 for rows whose sender is "none" and to 1 for all others.
    /// </summary>
    public UIWidget parentWidget;


    /// <summary>
    /// Starts at -1, so the first SetData with index 0 or higher passes the greater-than test.
    /// Because curData is still null then, PlayerCompensation returns at once.
    /// </summary>
    public int curindex = -1;//순번
    /// <summary>
    /// The record bound by the last SetData. Several handlers write back into it (isProceed,
    /// selectVote, isVote, shareworld) instead of keeping their own state.
    /// </summary>
    protected TheLogData.TimelineData curData;

    //for using parent object.
    protected UIScrollView scrollView;
    /// <summary>
    /// Searches the parent chain for a UIScrollView on first access and caches the result. If none
    /// is found, the cache stays null and the search repeats on every access.
    /// </summary>
    protected UIScrollView TLScrollView
    {
        get
        {
            if (scrollView == null)
                scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
            return scrollView;
        }
    }

    /// <summary>
    /// Assigned by the owning list. It is invoked with no arguments from UpdateHeight and may be
    /// left null.
    /// </summary>
    public System.Action resizeFunc;

    private UIWidget _widget;
    /// <summary>
    /// Cached lookup of the UIWidget on this same GameObject, resolved on first use.
    /// </summary>
    public UIWidget widget
    {
        get
        {
            if (_widget == null)
                _widget = GetComponent<UIWidget>();
            return _widget;
        }
    }

    /// <summary>
    /// Starts at 0, so a nonzero heightInfo height fires UpdateHeight on the first LateUpdate.
    /// </summary>
    private int prevHeight = 0;


    /// <summary>
    /// Polls the height once per frame rather than reacting to each text edit. Several label
    /// changes made in one frame therefore cause at most one resize call.
    /// </summary>
    private void LateUpdate()
    {
        if (prevHeight != heightInfo.height)
        {
            UpdateHeight();
            prevHeight = heightInfo.height;
        }
    }

    /// <summary>
    /// Virtual so subclasses can extend it. The base version only forwards to resizeFunc.
    /// </summary>
    public virtual void UpdateHeight()
    {
        //element가 추가되면, 실행됨
        if (resizeFunc != null)
            resizeFunc();
    }

    /// <summary>
    /// Makes the row invisible without deactivating it. The next SetData raises the alpha again, to
    /// 0.1.
    /// </summary>
    public void HideItem()
    {
        widget.alpha = 0.0f;
    }
    
    /// <summary>
    /// Each of the three share methods starts the capture coroutine with its own result handler.
    /// The handler runs only after the screenshot texture has been filled.
    /// </summary>
    public void ShareToFacebook()
    {
        StartCoroutine(CaptureScreenShot(Result_ShareToFacebook));
    }

    void Result_ShareToFacebook()
    {
        // The message is the localized game title and store link on two lines. All three result
        // handlers build the same text and differ only in the last argument passed to
        // StartShareIntent.
        string desc = string.Format("{0}\n{1}", Singleton<LocalizeSystem>.instance.GetSystemText("GameTitle"), Singleton<LocalizeSystem>.instance.GetSystemText("PlayStoreURL"));
        AndroidSocialGate.StartShareIntent("LOG", desc, screenShot, "facebook.katana");
    }

    public void ShareToTwitter()
    {
        StartCoroutine(CaptureScreenShot(Result_ShareToTwitter));
    }

    void Result_ShareToTwitter()
    {
        string desc = string.Format("{0}\n{1}", Singleton<LocalizeSystem>.instance.GetSystemText("GameTitle"), Singleton<LocalizeSystem>.instance.GetSystemText("PlayStoreURL"));
        AndroidSocialGate.StartShareIntent("LOG", desc, screenShot, "twi");
    }

    public void ShareToInstagram()
    {
        StartCoroutine(CaptureScreenShot(Result_ShareToInstagram));
    }

    void Result_ShareToInstagram()
    {
        string desc = string.Format("{0}\n{1}", Singleton<LocalizeSystem>.instance.GetSystemText("GameTitle"), Singleton<LocalizeSystem>.instance.GetSystemText("PlayStoreURL"));
        AndroidSocialGate.StartShareIntent("LOG", desc, screenShot, "insta");
    }

    /// <summary>
    /// A single texture reused for every share. Each new capture destroys the previous one first,
    /// so a result handler must use it before another capture starts.
    /// </summary>
    Texture2D screenShot;

    /// <summary>
    /// Plays a sound and frees the old capture before waiting. ReadPixels is called only after
    /// WaitForEndOfFrame, when the frame has finished rendering.
    /// </summary>
    IEnumerator CaptureScreenShot(System.Action callback)
    {
        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_drag_pop);
        if (screenShot != null)
        {
            DestroyImmediate(screenShot);
        }

        yield return new WaitForEndOfFrame();
        // A full-screen RGB24 texture with mipmaps, sized from Screen at the moment of capture.
        screenShot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        // Copies the whole screen into the texture at offset 0,0. The last argument asks for the
        // mip levels to be recalculated.
        screenShot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, true);
        // Apply pushes the read pixels into the texture itself so the share handler receives the
        // finished image.
        screenShot.Apply();

        // Waits one more frame before handing the texture to the callback.
        yield return 0;
        callback();
    }

    /// <summary>
    /// Compensation runs only when moving to a higher index. For example, binding indices 0, 1 and
    /// 2 in turn compensates records 0 and 1 as they are replaced, while rebinding index 1 after
    /// index 2 skips it. The isProceed flag in PlayerCompensation separately prevents applying the
    /// same record twice.
    /// </summary>
    public void SetData(TheLogData.TimelineData data, int index)
    {
        if (curindex < index)
        {
            //돌아온 배에 실린 아이템에 대한 강제 적용
            PlayerCompensation();
        }

        curData = data;
        curindex = index;

        // Each rebind starts the row faintly visible at 0.1 and empties all five labels, so no
        // text from the previous record survives. Layouts that set no text, such as "none", leave
        // them empty.
        widget.alpha = 0.1f;
        lb_Name.text = string.Empty;
        lb_Team.text = string.Empty;
        lb_DateTime.text = string.Empty;
        lb_Desc.text = string.Empty;
        lb_Tag.text = string.Empty;

        // Any sender not listed here falls to SetNpcEvent, which uses the sender string itself as
        // the NPC table key.
        switch (data.sender)
        {
            case "none":
                SetNoneEvent(curData);
                break;
            case "player":
                SetPlayerEvent(curData);
                break;
            case "hero":
                SetHeroEvent(curData);
                break;
            case "sailback":
                SetSailbackEvent(curData);
                break;
            case "adventure":
                SetAdventureEvent(curData);
                break;
            case "delivery":
                SetDeliveryEvent(curData);
                break;
            case "recruit":
                SetRecruitEvent(curData);
                break;
            case "trade":
                SetTradeEvent(curData);
                break;
            case "shipbuild":
                SetShipbuildEvent(curData);
                break;
            case "summary":
                SetSummaryEvent(curData);
                break;
            default:
                SetNpcEvent(curData);
                break;
        }

        // Date and tag are written after the layout branch so every layout shows them. An empty
        // tag still displays as "#".
        lb_DateTime.text = data.datetime;
        lb_Tag.text = "#" + data.tag;

        // The newline is always added, even when no result line follows. Each nonzero result then
        // adds its own colored line. For example, result_gold 1500 shows "+1,500" with "n0"
        // grouping, while -200 shows "-200" because the sign comes from ToString itself.
        lb_Desc.text += "\n";
        if (data.result_gold != 0)
        {
            string clng = data.result_gold > 0 ? "+" : string.Empty;
            lb_Desc.text += string.Format("\n[FA9600FF] {0} : {1}[-]", Singleton<LocalizeSystem>.instance.GetSystemText("Text_Gold"), clng + data.result_gold.ToString("n0"));
        }

        if (data.result_honor != 0)
        {
            string hon = data.result_honor > 0 ? "+" : string.Empty;
            lb_Desc.text += string.Format("\n[FABD4AFF] {0} : {1}[-]", Singleton<LocalizeSystem>.instance.GetSystemText("Text_Honor"), hon + data.result_honor.ToString("n0"));
        }

        if (data.result_evil != 0)
        {
            string evl = data.result_evil > 0 ? "+" : string.Empty;
            lb_Desc.text += string.Format("\n[E96151FF] {0} : {1}[-]", Singleton<LocalizeSystem>.instance.GetSystemText("Text_Evil"), evl + data.result_evil.ToString("n0"));
        }

        // For hero and summary rows, the localized note is appended directly after the last line,
        // with no newline of its own.
        if (data.sender == "hero" || data.sender == "summary")
        {
            lb_Desc.text += Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_WillApplyAfterSailback");
        }

        // These read curData, so they run only after it is reassigned above. ShowEffect runs last
        // and restores the parent alpha by sender.
        SetItemImage(data.result_item);
        SetInfoImage();
        UpdateBtnInfo();
        ShowEffect(data.sender);
    }

    /// <summary>
    /// Hides every profile slot and the profile background. The labels keep the empty values
    /// SetData gave them.
    /// </summary>
    private void SetNoneEvent(TheLogData.TimelineData data)
    {
        symbol.gameObject.SetActive(false);
        npcimg.gameObject.SetActive(false);
        character.gameObject.SetActive(false);
        spr_ProfileImgBG.alpha = 0;
    }

    //Player인 경우
    private void SetPlayerEvent(TheLogData.TimelineData data)
    {
        // Name, title and symbol come from the signed-in user's data, not from the record. Only
        // the description is taken from data.
        symbol.gameObject.SetActive(true);
        npcimg.gameObject.SetActive(false);
        character.gameObject.SetActive(false);
        spr_ProfileImgBG.alpha = 1;

        //자신의 Nick, Symbol을 가져온다.
        symbol.SetSymbol(Singleton<TheLog_DataManager>.instance.Data_UserInfo.symbol_fg_id.Value, Singleton<TheLog_DataManager>.instance.Data_UserInfo.symbol_bg_id.Value);
        lb_Name.text = Singleton<TheLog_DataManager>.instance.Data_UserInfo.name.Value;
        lb_Team.text = "@" + Singleton<TheLog_DataManager>.instance.Data_UserInfo.GetTitleText();
        lb_Desc.text = data.desc;
    }

    //Hero인 경우
    private void SetHeroEvent(TheLogData.TimelineData data)
    {
        // Hero, summary, recruit and trade rows share this character layout. The portrait is built
        // from character_parts, with both extra arguments passed as 0.
        symbol.gameObject.SetActive(false);
        npcimg.gameObject.SetActive(false);
        character.gameObject.SetActive(true);
        spr_ProfileImgBG.alpha = 1;

        //Npc명, 팀명, 이벤트 기술
        character.SetCharacterImage(data.character_parts, 0, 0);
        lb_Name.text = data.name;
        lb_Team.text = data.teamname;
        lb_Desc.text = data.desc;
    }

    /// <summary>
    /// The NPC row looked up by data.npcid supplies only the icon. The name and team still come
    /// from the record.
    /// </summary>
    private void SetSailbackEvent(TheLogData.TimelineData data)
    {
        symbol.gameObject.SetActive(false);
        npcimg.gameObject.SetActive(true);
        character.gameObject.SetActive(false);
        spr_ProfileImgBG.alpha = 1;

        //Npc명, 팀명, 이벤트 기술
        npcTable.Row npcData = Singleton<CSVDataManager>.instance.GetNPCInfo(data.npcid);
        if (npcData == null)
        {
            npcData = Singleton<CSVDataManager>.instance.GetNPCInfo("1"); //NPC Image가 없으면, 오른쪽 눈동자 이미지로 출력
        }

        // Relies on the row for key "1" existing, because the fallback result is used without a
        // further null check.
        npcimg.spriteName = npcData.icon;
        lb_Name.text = data.name;
        lb_Team.text = data.teamname;
        lb_Desc.text = data.desc;
    }

    private void SetSummaryEvent(TheLogData.TimelineData data)
    {
        symbol.gameObject.SetActive(false);
        npcimg.gameObject.SetActive(false);
        character.gameObject.SetActive(true);
        spr_ProfileImgBG.alpha = 1;

        //Npc명, 팀명, 이벤트 기술
        character.SetCharacterImage(data.character_parts, 0, 0);
        lb_Name.text = data.name;
        lb_Team.text = data.teamname;
        lb_Desc.text = data.desc;
    }

    //Adventure인 경우
    private void SetAdventureEvent(TheLogData.TimelineData data)
    {
        // Chooses one of three layouts by npcid. An empty id shows a character portrait from
        // character_parts. "1000" shows the player's own symbol, name and title. Any other id
        // shows an NPC icon.
        if (data.npcid == string.Empty) //캐릭터 이벤트
        {
            symbol.gameObject.SetActive(false);
            npcimg.gameObject.SetActive(false);
            character.gameObject.SetActive(true);
            spr_ProfileImgBG.alpha = 1;

            //Npc명, 팀명, 이벤트 기술
            character.SetCharacterImage(data.character_parts, 0, 0);
            lb_Name.text = data.name;
            lb_Team.text = data.teamname;
            lb_Desc.text = data.desc;
        }
        else if (data.npcid != "1000")
        {
            symbol.gameObject.SetActive(false);
            npcimg.gameObject.SetActive(true);
            character.gameObject.SetActive(false);
            spr_ProfileImgBG.alpha = 1;

            //Npc명, 팀명, 이벤트 기술
            npcTable.Row npcData = Singleton<CSVDataManager>.instance.GetNPCInfo(data.npcid);
            if (npcData == null)
            {
                npcData = Singleton<CSVDataManager>.instance.GetNPCInfo("1"); //NPC Image가 없으면, 오른쪽 눈동자 이미지로 출력
            }

            npcimg.spriteName = npcData.icon;
            // Unlike the sailback and shipbuild layouts, the displayed name here comes from the
            // NPC table's sender column rather than from data.name.
            lb_Name.text = npcData.sender;
            lb_Team.text = data.teamname;
            lb_Desc.text = data.desc;
        }
        else
        {
            symbol.gameObject.SetActive(true);
            npcimg.gameObject.SetActive(false);
            character.gameObject.SetActive(false);
            spr_ProfileImgBG.alpha = 1;

            //자신의 Nick, Symbol을 가져온다.
            symbol.SetSymbol(Singleton<TheLog_DataManager>.instance.Data_UserInfo.symbol_fg_id.Value, Singleton<TheLog_DataManager>.instance.Data_UserInfo.symbol_bg_id.Value);
            lb_Name.text = Singleton<TheLog_DataManager>.instance.Data_UserInfo.name.Value;
            lb_Team.text = "@" + Singleton<TheLog_DataManager>.instance.Data_UserInfo.GetTitleText();
            lb_Desc.text = data.desc;
        }
    }

    //Delivery인 경우
    private void SetDeliveryEvent(TheLogData.TimelineData data)
    {
        // An npcid of "1000" shows the player's symbol. Unlike the adventure case, the name and
        // team are still taken from the record.
        if (data.npcid == "1000")
        {
            symbol.gameObject.SetActive(true);
            npcimg.gameObject.SetActive(false);
            character.gameObject.SetActive(false);
            spr_ProfileImgBG.alpha = 1;

            //자신의 Nick, Symbol을 가져온다.
            symbol.SetSymbol(Singleton<TheLog_DataManager>.instance.Data_UserInfo.symbol_fg_id.Value, Singleton<TheLog_DataManager>.instance.Data_UserInfo.symbol_bg_id.Value);
            lb_Name.text = data.name;
            lb_Team.text = data.teamname;
            lb_Desc.text = data.desc;
        }
        else
        {
            symbol.gameObject.SetActive(false);
            npcimg.gameObject.SetActive(true);
            character.gameObject.SetActive(false);
            spr_ProfileImgBG.alpha = 1;

            //Npc명, 팀명, 이벤트 기술
            npcTable.Row npcData = Singleton<CSVDataManager>.instance.GetNPCInfo(data.npcid);
            if (npcData == null)
            {
                npcData = Singleton<CSVDataManager>.instance.GetNPCInfo("1"); //NPC Image가 없으면, 오른쪽 눈동자 이미지로 출력
            }

            npcimg.spriteName = npcData.icon;
            lb_Name.text = data.name;
            lb_Team.text = data.teamname;
            lb_Desc.text = data.desc;
        }
    }

    private void SetRecruitEvent(TheLogData.TimelineData data)
    {
        symbol.gameObject.SetActive(false);
        npcimg.gameObject.SetActive(false);
        character.gameObject.SetActive(true);
        spr_ProfileImgBG.alpha = 1;

        //Npc명, 팀명, 이벤트 기술
        character.SetCharacterImage(data.character_parts, 0, 0);
        lb_Name.text = data.name;
        lb_Team.text = data.teamname;
        lb_Desc.text = data.desc;
    }

    private void SetTradeEvent(TheLogData.TimelineData data)
    {
        symbol.gameObject.SetActive(false);
        npcimg.gameObject.SetActive(false);
        character.gameObject.SetActive(true);
        spr_ProfileImgBG.alpha = 1;

        //Npc명, 팀명, 이벤트 기술
        character.SetCharacterImage(data.character_parts, 0, 0);
        lb_Name.text = data.name;
        lb_Team.text = data.teamname;
        lb_Desc.text = data.desc;
    }

    private void SetShipbuildEvent(TheLogData.TimelineData data)
    {
        symbol.gameObject.SetActive(false);
        npcimg.gameObject.SetActive(true);
        character.gameObject.SetActive(false);
        spr_ProfileImgBG.alpha = 1;

        //Npc명, 팀명, 이벤트 기술
        npcTable.Row npcData = Singleton<CSVDataManager>.instance.GetNPCInfo(data.npcid);
        if (npcData == null)
        {
            npcData = Singleton<CSVDataManager>.instance.GetNPCInfo("1"); //NPC Image가 없으면, 오른쪽 눈동자 이미지로 출력
        }

        npcimg.spriteName = npcData.icon;
        lb_Name.text = data.name;
        lb_Team.text = data.teamname;
        lb_Desc.text = data.desc;
    }

    /// <summary>
    /// The default layout. The sender string is the NPC key, and both the name and the team line
    /// come from the NPC table. The team is prefixed with '@' inside an NGUI color tag.
    /// </summary>
    private void SetNpcEvent(TheLogData.TimelineData data)
    {
        symbol.gameObject.SetActive(false);
        npcimg.gameObject.SetActive(true);
        character.gameObject.SetActive(false);
        spr_ProfileImgBG.alpha = 1;

        //Npc명, 팀명, 이벤트 기술
        npcTable.Row npcData = Singleton<CSVDataManager>.instance.GetNPCInfo(data.sender);
        if (npcData == null)
        {
            npcData = Singleton<CSVDataManager>.instance.GetNPCInfo("1"); //NPC Image가 없으면, 오른쪽 눈동자 이미지로 출력
        }

        npcimg.spriteName = npcData.icon;
        lb_Name.text = npcData.sender;
        lb_Team.text = "[64686AFF]@" + npcData.from + "[-]";
        lb_Desc.text = data.desc;
    }

    //아이템 이미지 출력
    private void SetItemImage(int id)
    {
        // There are three outcomes. A known item shows its icon, tier edge and count. An unknown
        // item whose itemImage contains "dice" shows that sprite with no edge or count. Anything
        // else collapses the item background to zero width.
        itemTable.Row itemData = Singleton<CSVDataManager>.instance.GetItemInfo(id);
        if (itemData != null)
        {
            spr_Item_bg.transform.localScale = new Vector3(1, 1, 1);
            spr_Item.spriteName = itemData.icon;

            if(tierEdge_Item != null && lb_Item_Count != null)
            {
                tierEdge_Item.SetTierEdge(itemData.tier);
                // For example, result_itemqty 3 displays "x3".
                lb_Item_Count.text = string.Format("{0}{1}", "x", curData.result_itemqty);
            }
        }
        else
        {
            //주사위 이미지는 TimeLine item 칸에 dice_Image 출력 
            if (curData.itemImage.Contains("dice"))
            {
                spr_Item_bg.transform.localScale = new Vector3(1, 1, 1);
                spr_Item.spriteName = curData.itemImage;

                if (tierEdge_Item != null && lb_Item_Count != null)
                {
                    tierEdge_Item.BlankEdge();
                    lb_Item_Count.text = string.Empty;
                    // The early return skips the collapse below, which keeps the dice sprite
                    // visible.
                    return;
                }
            }

            spr_Item_bg.transform.localScale = new Vector3(0, 1, 1);

            if (tierEdge_Item != null && lb_Item_Count != null)
            {
                tierEdge_Item.BlankEdge();
                lb_Item_Count.text = string.Empty;
            }
        }
    }

    //정보 이미지 출력
    private void SetInfoImage()
    {
        // Both "0" and an empty string mean there is no info image. In that case the background is
        // collapsed to zero height.
        if (curData.infoImage != "0" && curData.infoImage != string.Empty)
        {
            spr_InfoImg_bg.transform.localScale = new Vector3(1, 1, 1);
            spr_InfoImg.spriteName = curData.infoImage;
        }
        else
        {
            spr_InfoImg_bg.transform.localScale = new Vector3(1, 0, 1);
        }
    }

    //투표(Yes / No) UI를 보여줄지 결정
    protected void UpdateBtnInfo()
    {
        // With isVote 0 and a tier below 4 there is nothing to show, so the whole button row
        // collapses. Otherwise, isVote 1 or 2 shows the vote buttons and hides sharing. Any other
        // case hides voting and shows the four share buttons only from tier 4 up.
        if (curData.isVote == 0 && curData.tier < 4)
        {
            vote_yes.gameObject.SetActive(false);
            vote_no.gameObject.SetActive(false);
            btn_share.gameObject.SetActive(false);
            btn_shareTwitter.gameObject.SetActive(false);
            btn_shareFacebook.gameObject.SetActive(false);
            btn_shareInstagram.gameObject.SetActive(false);
            Btn_widget.transform.localScale = new Vector3(1, 0, 1);
        }
        else
        {
            Btn_widget.transform.localScale = new Vector3(1, 1, 1);

            if (curData.isVote == 1 || curData.isVote == 2)
            {
                if (curData.selectVote == 0)
                {
                    // An empty datetime skips the expiry check and leaves both vote buttons
                    // available.
                    if (curData.datetime != string.Empty)
                    {
                        // Parsed with the current culture. A string that cannot be parsed throws
                        // here and stops the rest of this method.
                        DateTime overTime = Convert.ToDateTime(curData.datetime);

                        // @투표는 3시간 후 만료 처리
                        const long DELTA_TO_HOUR = TimeSpan.TicksPerHour; // ticks of one hour
                        // Compares local-clock ticks. For example, a datetime of 10:00 checked at
                        // 13:00 differs by exactly three hours and counts as expired, while a
                        // check at 12:59 still shows the buttons.
                        if (DateTime.Now.Ticks - overTime.Ticks >= 3 * DELTA_TO_HOUR)
                        {
                            // Writes isVote 0 into the record. Later vote clicks, and the vote
                            // sound check in PlayerCompensation, then treat the record as having
                            // no vote.
                            curData.isVote = 0;//Over Time Set
                            vote_yes.gameObject.SetActive(false);
                            vote_no.gameObject.SetActive(false);
                        }
                        else
                        {
                            vote_yes.gameObject.SetActive(true);
                            vote_no.gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        vote_yes.gameObject.SetActive(true);
                        vote_no.gameObject.SetActive(true);
                    }
                }
                else
                {
                    // After a choice, only the chosen button stays visible. selectVote values
                    // other than 1 and 2 leave both buttons in their current state.
                    if (curData.selectVote == 1)
                    {
                        vote_yes.gameObject.SetActive(true);
                        vote_no.gameObject.SetActive(false);
                    }
                    else if (curData.selectVote == 2)
                    {
                        vote_yes.gameObject.SetActive(false);
                        vote_no.gameObject.SetActive(true);
                    }
                }

                btn_share.gameObject.SetActive(false);
                btn_shareTwitter.gameObject.SetActive(false);
                btn_shareFacebook.gameObject.SetActive(false);
                btn_shareInstagram.gameObject.SetActive(false);
            }
            else
            {
                vote_yes.gameObject.SetActive(false);
                vote_no.gameObject.SetActive(false);

                if (curData.tier >= 4)
                {
                    btn_share.gameObject.SetActive(true);
                    btn_shareTwitter.gameObject.SetActive(true);
                    btn_shareFacebook.gameObject.SetActive(true);
                    btn_shareInstagram.gameObject.SetActive(true);
                }
                else
                {
                    btn_share.gameObject.SetActive(false);
                    btn_shareTwitter.gameObject.SetActive(false);
                    btn_shareFacebook.gameObject.SetActive(false);
                    btn_shareInstagram.gameObject.SetActive(false);
                }
            }
        }
    }

    protected void ShowEffect(string sender)
    {
        parentWidget.alpha = sender != "none" ? 1.0f : 0.5f;
    }

    /// <summary>
    /// Allows one choice per record. selectVote becomes 1 before any request is sent, so a second
    /// click finds it nonzero and does nothing. isVote 2 sends teamid to the team vote endpoint,
    /// and isVote 1 sends vote_ID to the regular one.
    /// </summary>
    public void OnClickVote_Yes()
    {
        if (curData == null)
        {
            return;
        }

        if (curData.isVote == 1 || curData.isVote == 2)
        {
            if (curData.selectVote == 0)
            {
                curData.selectVote = 1;
                // The buttons update before the server replies, so only the chosen button shows
                // immediately.
                UpdateBtnInfo();

                VoteParam param = new VoteParam();
                param.vote = curData.selectVote;

                if (curData.isVote == 2)
                {
                    param.voteId = curData.teamid;
                    LogNetworkController.instance.Timeline_TeamVote(param, Response_TimelineTeamVote, null);
                }
                else
                {
                    param.voteId = curData.vote_ID;
                    // When result_advertise is nonzero, the vote request is sent here only if no
                    // Log_AD_Mediation object exists in the scene.
                    if (curData.result_advertise != 0)
                    {
                        var adMediation = GameObject.FindObjectOfType<Log_AD_Mediation>();
                        if (adMediation == null)
                        {
                            LogNetworkController.instance.Timeline_Vote(param, Response_TimelineVote, null);
                        }
                    }
                    else
                    {
                        LogNetworkController.instance.Timeline_Vote(param, Response_TimelineVote, null);
                    }
                }
                Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_timeline_yes);
            }
        }
    }

    /// <summary>
    /// Mirrors OnClickVote_Yes with selectVote 2. For isVote 1 it always uses the regular endpoint,
    /// with no advertisement check.
    /// </summary>
    public void OnClickVote_No()
    {
        if (curData.isVote == 1 || curData.isVote == 2)
        {
            if (curData.selectVote == 0)
            {
                curData.selectVote = 2;
                UpdateBtnInfo();

                VoteParam param = new VoteParam();
                param.vote = curData.selectVote;

                if (curData.isVote == 2)
                {
                    param.voteId = curData.teamid;
                    LogNetworkController.instance.Timeline_TeamVote(param, Response_TimelineTeamVote, null);
                }
                else
                {
                    param.voteId = curData.vote_ID;
                    LogNetworkController.instance.Timeline_Vote(param, Response_TimelineVote, null);
                }
                Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_timeline_no);
            }
        }
    }

    /// <summary>
    /// A result of 0 shows nothing. -1 shows a localized confirm dialog, and any other nonzero
    /// result shows the generic network error. The selectVote already written is left unchanged.
    /// </summary>
    private void Response_TimelineTeamVote(Log_ProtoBuf_Data.Int32Value data)
    {
        if (data.response.result != 0)
        {
            if (data.response.result == -1)
            {
                DialogueParameter param = new DialogueParameter();
                param.type = DIALOGUE_TYPE.CONFIRM_ONLY;
                param.spriteName = "icon_border";
                param.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_Adv_ChainIsNull");
                PopUpDialogue.instance.AddDialogueParameter(param);
            }
            else
            {
                PopUpDialogue.instance.NetworkError();
            }
        }
    }

    private void Response_TimelineVote(Log_ProtoBuf_Data.Int32Value data)
    {
    }

    // 시간 순서대로 감정대상에 내려서 배의 이동에 따른 결과 적용
    public void PlayerCompensation()
    {
        if (curData == null || curData.isProceed == true)
        {
            return;
        }

        // Honor, evil and title are copied into locals, and gold into a local that the gate rule
        // below may zero. The curData fields themselves keep their values.
        long resultGold = curData.result_gold;
        int resultHonor = curData.result_honor;
        int resultEvil = curData.result_evil;
        int resultTitle = curData.result_title;
        // Marked before any reward is applied, so each record is compensated at most once, however
        // often it is replaced.
        curData.isProceed = true;

        //Hero인 경우, 배가 돌아온 후 적용되어 패스
        if (curData.sender != "hero")
        {
            if (curData.sender == "adv")
            {
                //아이템 주는 방식이 따로 정해져 있으므로
                //어드벤처 이벤트일 때는 어드벤처 메니저에게 위임
                timeLineManager.adventureManager.Adv_Compensation(curData);
                // This return skips every later step, including honor, evil, the hot-issue entry
                // and the tier upload.
                return;
            }
            else if (curData.sender == "sailback")
            {
                Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_team_container);
            }
            else if (curData.sender == "delivery")
            {
                QualalinGraphics.instance.ShowEffect(curData.effectId);
            }

            //**Gold

            //게이트이동 이벤트일 때는 보상금 없음
            if (curData.result_gate > 0)
            {
                // For example, result_gate 2 with result_gold 500 makes no gold change here.
                resultGold = 0;
            }

            if (resultGold != 0)
            {
                // If UpdateGold returns false, the same signed amount is passed to DecreaseGold
                // instead.
                if (!Singleton<TheLog_DataManager>.instance.UpdateGold(resultGold))
                {
                    Singleton<TheLog_DataManager>.instance.DecreaseGold(resultGold);
                }
            }

            //**아이템
            itemTable.Row itemData = Singleton<CSVDataManager>.instance.GetItemInfo(curData.result_item);
            // An item is granted only when result_item is a known table id. This is the same
            // lookup that decides whether SetItemImage shows an item icon.
            if (itemData != null)
            {
                Singleton<TheLog_DataManager>.instance.Data_UserInfo.AddItem(curData.result_item, curData.result_itemqty);
                Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_timeline_get);
            }

            //**Story
            artifactTable.Row artifactData = Singleton<CSVDataManager>.instance.GetArtifactInfo(curData.result_artifact);
            if (artifactData != null)
            {
                Singleton<TheLog_DataManager>.instance.Data_UserInfo.AddArtifact(curData.result_artifact, curData.result_artifact_grade);
                Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_timeline_get);
            }

            // Runs for every sender that reaches this block, even when all of the result values
            // are zero.
            timeLineManager.AddTimelineResult(curData.result_gold, curData.result_item, curData.result_itemqty, curData.result_artifact, curData.result_artifact_grade, curData.result_sailbackid);
        }

        //**Honor
        if (resultHonor != 0)
        {
            // Honor, evil and title are applied for every sender that gets past the adventure
            // return, hero rows included.
            Singleton<TheLog_DataManager>.instance.UpdateHonor(resultHonor);
        }

        //**Evil
        if (resultEvil != 0)
        {
            Singleton<TheLog_DataManager>.instance.UpdateEvil(resultEvil);
        }

        //**Title
        if (resultTitle != 0)
        {
            Singleton<TheLog_DataManager>.instance.UpdateTitle(resultTitle);
        }

        if (resultEvil > 0)
        {
            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_timeline_loot);
        }

        // Any nonzero ship HP change requests the team's ship again when the team is known. The
        // repair sound plays only for gains.
        if (curData.result_shiphp != 0)
        {
            Team teamData = Singleton<TheLog_DataManager>.instance.GetTeamData(curData.teamid);
            if (teamData != null)
            {
                Singleton<TheLog_DataManager>.instance.Request_GetShip(teamData.shipid, false);
            }

            if (curData.result_shiphp > 0)
            {
                Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_ship_repair);
            }
        }

        // The vote sound plays only while the vote is still open and unanswered. A vote that
        // UpdateBtnInfo marked as expired, by setting isVote to 0, does not play it.
        if (curData.isVote == 1 || curData.isVote == 2)
        {
            if (curData.selectVote == 0)
            {
                Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_timeline_vote);
            }
        }

        // A gate move asks the adventure manager to refresh its status from the server.
        if (curData.result_gate > 0)
        {
            timeLineManager.adventureManager.Request_AdventureStatus();
        }

        // Every record that reaches this point is added to the hot-issue data, whatever its tier.
        Singleton<TheLog_DataManager>.instance.Data_Timeline.AddHotIssueData(curData);

        ShowEffect(curData.sender);
        timeLineManager.UpdateTimeLineNotifier();

        //tier5 이상은 World에 자동 업로드
        if (curData.tier >= 5)
        {
            // The labels still show this record here, because SetData calls PlayerCompensation
            // before clearing them. Get_WorldTimeLineData reads those labels.
            AutoUpload_WorldTimeline();
        }
    }

    //tier5 이상 이벤트를 World에 자동 업로드
    public void AutoUpload_WorldTimeline()
    {
        // Posts automatically without a gold check. shareworld is set true before sending, so any
        // record is posted at most once across all three upload methods. A repeat shows the
        // already-shared dialog instead, and exceptions are swallowed.
        try
        {
            TimelineEvent timeline = new TimelineEvent();
            timeline.issuedAt = QualalinLibrary.CSharpToJavaUTC(DateTime.UtcNow.Ticks);
            timeline.eventDesc = this.Get_WorldTimeLineData();

            SendWorldTimelineParam param = new SendWorldTimelineParam();
            param.type = (int)ETimelinePostType.Auto;
            param.memo = string.Empty;
            param.timelineEvent = timeline;

            if (curData.shareworld == false)
            {
                curData.shareworld = true;

                LogNetworkController.instance.RequestPostWorldTimeLine(param, Response_RequestPostWorldTimeLine_Auto, Response_TimelinePost_Error);
            }
            else
            {
                DialogueParameter param2 = new DialogueParameter();
                param2.type = DIALOGUE_TYPE.CONFIRM_ONLY;
                param2.spriteName = "icon_border";
                param2.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Error_AlreadySharedTimeline");
                PopUpDialogue.instance.AddDialogueParameter(param2);
            }
        }
        catch { }
    }

    private void Response_RequestPostWorldTimeLine_Auto(TimelineEvent data)
    {
    }

    /// <summary>
    /// A manual post that first checks for 50,000 gold. No gold is changed here; on success,
    /// Response_TimelinePost reloads player data from the server.
    /// </summary>
    public void Upload_WorldTimeline()
    {
        if (!Singleton<TheLog_DataManager>.instance.HasGold(50000L))
        {
            //Msg_Desc_NeedGold
            DialogueParameter param2 = new DialogueParameter();
            param2.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            param2.spriteName = "icon_negative";
            // The amount is passed to the localized message as already formatted text.
            param2.message = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NeedGold"), "50,000");
            PopUpDialogue.instance.AddDialogueParameter(param2);
            return;
        }

        try
        {
            TimelineEvent timeline = new TimelineEvent();
            timeline.issuedAt = QualalinLibrary.CSharpToJavaUTC(DateTime.UtcNow.Ticks);
            timeline.eventDesc = this.Get_WorldTimeLineData();

            SendWorldTimelineParam param = new SendWorldTimelineParam();
            param.type = (int)ETimelinePostType.Manual;
            param.memo = string.Empty;
            param.timelineEvent = timeline;

            if (curData.shareworld == false)
            {
                curData.shareworld = true;

                LogNetworkController.instance.RequestPostWorldTimeLine(param, Response_TimelinePost, Response_TimelinePost_Error);
            }
            else
            {
                DialogueParameter param2 = new DialogueParameter();
                param2.type = DIALOGUE_TYPE.CONFIRM_ONLY;
                param2.spriteName = "icon_border";
                param2.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Error_AlreadySharedTimeline");
                PopUpDialogue.instance.AddDialogueParameter(param2);
            }
        }
        catch(Exception e)
        {
            Debug.LogException(e);
        }
    }

    /// <summary>
    /// Works like the manual post, but with type _WithMemo, the caller's memo text, and no gold
    /// check.
    /// </summary>
    public void Upload_WorldTimeline_With_Memo(string memo)
    {
        try
        {
            TimelineEvent timeline = new TimelineEvent();
            timeline.issuedAt = QualalinLibrary.CSharpToJavaUTC(DateTime.UtcNow.Ticks);
            timeline.eventDesc = this.Get_WorldTimeLineData();

            SendWorldTimelineParam param = new SendWorldTimelineParam();
            param.type = (int)ETimelinePostType._WithMemo;
            param.memo = memo;
            param.timelineEvent = timeline;

            if (curData.shareworld == false)
            {
                curData.shareworld = true;

                LogNetworkController.instance.RequestPostWorldTimeLine(param, Response_TimelinePost, Response_TimelinePost_Error);
            }
            else
            {
                DialogueParameter param2 = new DialogueParameter();
                param2.type = DIALOGUE_TYPE.CONFIRM_ONLY;
                param2.spriteName = "icon_border";
                param2.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Error_AlreadySharedTimeline");
                PopUpDialogue.instance.AddDialogueParameter(param2);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Acts only on result 0, showing a confirm dialog and reloading player data. Any other result
    /// is silent.
    /// </summary>
    private void Response_TimelinePost(TimelineEvent data)
    {
        if (data.response.result == 0)
        {
            DialogueParameter param2 = new DialogueParameter();
            param2.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            param2.spriteName = "icon_border";
            param2.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_WorldPostComplete");
            PopUpDialogue.instance.AddDialogueParameter(param2);

            Singleton<TheLog_DataManager>.instance.Request_GetUserPlayerData(true);
        }
    }

    /// <summary>
    /// The error text is ignored, and the same localized network error dialog is shown for every
    /// failure.
    /// </summary>
    private void Response_TimelinePost_Error(string error)
    {
        DialogueParameter param2 = new DialogueParameter();
        param2.type = DIALOGUE_TYPE.CONFIRM_ONLY;
        param2.spriteName = "icon_border";
        param2.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NetworkError");
        PopUpDialogue.instance.AddDialogueParameter(param2);
    }

    /// <summary>
    /// Serializes a snapshot with LitJson. It always includes the player's symbol and nickname,
    /// then a part chosen by sender, then the shown label texts and image names. Because five
    /// fields are read from the labels, it must run while they still display curData.
    /// </summary>
    public string Get_WorldTimeLineData()
    {
        WorldTimeLineJsonData jsonData;
        jsonData = new WorldTimeLineJsonData();
        jsonData.mainsymbol.bg = Singleton<TheLog_DataManager>.instance.Data_UserInfo.symbol_bg_id.Value;
        jsonData.mainsymbol.fg = Singleton<TheLog_DataManager>.instance.Data_UserInfo.symbol_fg_id.Value;
        jsonData.nickname = Singleton<TheLog_DataManager>.instance.Data_UserInfo.name.Value;

        if (curData.sender == "hero" || curData.sender == "recruit")
        {
            jsonData.sender = curData.sender;
            // Hero and recruit rows copy five parts by their Character_Parts index, so
            // character_parts must hold all five.
            jsonData.chracter.head = curData.character_parts[Character_Parts.Parts_Head];
            jsonData.chracter.headback = curData.character_parts[Character_Parts.Parts_HeadBack];
            jsonData.chracter.top= curData.character_parts[Character_Parts.Parts_Mid];
            jsonData.chracter.bottom = curData.character_parts[Character_Parts.Parts_Bottom];
            jsonData.chracter.etc = curData.character_parts[Character_Parts.Parts_ETC];
        }
        else if (curData.sender == "player" || curData.sender == "1000" || curData.npcid == "1000")
        {
            // Player-like rows are sent with sender "player" and reuse the main symbol as their
            // row symbol.
            jsonData.sender = "player";
            jsonData.symbol.bg = jsonData.mainsymbol.bg;
            jsonData.symbol.fg = jsonData.mainsymbol.fg;
        }
        else
        {
            jsonData.sender = curData.sender;
            // Other senders send whatever sprite npcimg holds now, which was last set by an NPC
            // layout.
            jsonData.npcimg = this.npcimg.spriteName;
        }

        jsonData.name = lb_Name.text;
        jsonData.team = lb_Team.text;
        // This includes the result lines, color tags and any sailback note that SetData appended
        // to the description.
        jsonData.desc = lb_Desc.text;
        jsonData.tag = lb_Tag.text;
        jsonData.itemimg = curData.itemImage;
        jsonData.infoimg = curData.infoImage;
        jsonData.datetime = lb_DateTime.text;

        return JsonMapper.ToJson(jsonData);
    }
}
