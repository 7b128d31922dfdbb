/*
 * Runs the exploration board screen of an adventure as a chain of animations, each driven by a
 * result. Show resets the labels, the dice and the reward widgets, and StartGame starts Init. Init
 * fills the room, team, stamina and remaining-tile displays, builds the board and half a second
 * later hands the saved state to Roll as a built result. Roll compares a result's current and next
 * state and picks what plays next: the roll prompt, RollDice then MoveCharacter, a skill
 * coroutine, the result box or the reward. Those coroutines end by setting canRoll, calling
 * Request_Roll or opening the result panel, and results coming back through Response_Roll with
 * code 0 enter Roll again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Log_ProtoBuf_Data;

public class AdventureExplore : AdventureGame {

    public AdventureExplore_FieldController fieldController; // 탐색 필드
    
    public UIButton btn_roll; // alpha 0.0f, isEnabled false
    public UILabel lab_room_name; // 이 방의 이름
    public UILabel lab_room_summary; // 이 방의 설명
    public UILabel lab_team_name;    // 현재 팀 이름
    public UILabel lab_team_ep;  // 현재 팀 EP
    public UILabel lab_log_dice; // 주사위 굴리기! + 결과
    public UILabel lab_log_result; // 결과 텍스트
    public UILabel lab_log_effect; // 효과 텍스트            ex) 체력 -1
    public UILabel lab_log_roll; // 터치하여 주사위 굴리기! 연출
    public UIWidget widget_dice; // 주사위 연출 alpha 0.0f
    public Animator diceAnimator; // 주사위 애니메이터
    public UIProgressBar pb_stamina; // 탐색 스테미나 게이지 바
    public UILabel lab_stamina;      // 탐색 스테미나 값
    public UILabel lab_restField;    // 남은 칸 수
    public AdventureBattle_DropItem dropItem;

    /// <summary>
    /// Board index of the player. It is read from the saved exploration in Init and from each
    /// result that applies a field effect, and Init subtracts it from the map size for the
    /// remaining-tiles label.
    /// </summary>
    public int cur_position; // 현재 위치

    // 상황별 파티클 이펙트
    public ParticleSystem fx_Goal;
    public ParticleSystem fx_Heal;
    public ParticleSystem fx_Damage;
    public ParticleSystem fx_Critical;
    public ParticleSystem fx_jackpot;

    // 결과 나왔을 때 보상 표시
    public UIWidget widget_reward; // alpha 0.0f
    public UISprite spr_box; // 상자 이미지
    public TweenRotation tr_box; // 상자 이펙트
    public UISprite spr_result_item; // keyVisual 텍스쳐
    public UILabel lab_result_message; // 보상 메시지
    
    // Skill Effect
    public GameObject fx_emergencyFood;
    public ParticleSystem fx_shield;
    public GameObject fx_rush;



    /// <summary>
    /// States of the latest result, written by Roll; both stay -1 until the first result arrives.
    /// After their animation the coroutines read nextState to choose between requesting the next
    /// step, opening the result panel and re-arming the roll.
    /// </summary>
    int nextState = -1;
    int curState = -1;

    public override void Show(Log_ProtoBuf_Data.UserAdventure data)
    {
        fab.UpdateDistrict((int)Define.BackGround.ADVENTURE_EXPLORATION);

        // Resets the scrolling flag that the movement coroutines wait on, so a new visit starts
        // with no move in progress.
        fieldController.isScrolling = false;
        btn_roll.tweenTarget = null;

        // 초기화
        lab_log_dice.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_DiceNumber"), string.Empty);
        lab_log_result.text = string.Empty;
        lab_log_effect.text = string.Empty;
        lab_log_roll.text = string.Empty;
        widget_dice.alpha = 0.0f;
        lab_restField.text = string.Empty;
        widget_reward.alpha = 0.0f;
        spr_box.alpha = 0.0f;
        tr_box.enabled = false;
        spr_result_item.alpha = 0.0f;
        lab_result_message.text = string.Empty;
        base.Show(data);
        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_battle_enter);
        Singleton<SoundPool>.instance.PlayBgm(Singleton<SoundPool>.instance.bgm_adv_explore);
        

        // FindObjectOfType returns null when no tutorial object is in the scene, and then no
        // tutorial check runs.
        var Tutorial_WebImage = GameObject.FindObjectOfType<Tutorial_WebImage>();
        if(Tutorial_WebImage != null)
        {
            Tutorial_WebImage.Check_FirstTutorial("Dungeon_Explore");
        }
    }

    public override void Hide()
    {
        base.Hide();

        // Plays the exit sound and stops the exploration music that Show started.
        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_battle_exit);
        
        Singleton<SoundPool>.instance.StopBgm();
    }

    public override void OnHideFinished()
    {
        base.OnHideFinished();
    }

    public override void StartGame()
    {
        base.StartGame();

        // Init runs as a coroutine because it waits half a second after building the board before
        // dispatching the first state.
        cor_init = StartCoroutine(Init());
    }

    IEnumerator Init()
    {
        // The room row is looked up by the adventure's gate. The summary gets a leading '#', so
        // "Cave" shows as "#Cave".
        adv_exploration_roomTable.Row room = Singleton<CSVDataManager>.instance.GetAdvExploreRoomInfo(curAdv.gate);
        lab_room_name.text = room.name;
        lab_room_summary.text = string.Format("#{0}", room.summary);
        

        // 내 팀 정보
        lab_team_name.text = curTeam.teamname.Value;
        // The n0 format adds group separators and no decimals, so 12345 shows as "12,345" under an
        // English culture.
        lab_team_ep.text = string.Format("{0} : {1:n0}",
                                         Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Explore_TeamEP"),
                                         curAdv.data.exploration.ep);

        // Player 캐릭터 이미지
        TheLogData.Hero h = Singleton<TheLog_DataManager>.instance.GetHeroData(curTeam.heroID_Array[0].Value);
        // The board avatar comes from the hero in the team's first hero slot.
        fieldController.SetPlayerCharacter(h);

        // 스테미나 정보
        pb_stamina.value = (float) curAdv.curStack / (float) curAdv.maxStack;
        lab_stamina.text = string.Format("{0:n0} / {1:n0}", curAdv.curStack, curAdv.maxStack);

        // 남은 길 정보
        cur_position = curAdv.data.exploration.position;
        // Remaining tiles are the map length minus the current position, so a 20-entry map at
        // position 5 shows "x 15". This label is set only here.
        lab_restField.text = "x " + (curAdv.data.exploration.map.Count - cur_position);

        // 칸 정보
        fieldController.CreateFields(curAdv.data.exploration.map, cur_position);




        // The pause lets the board appear first. The saved adventure is then turned into the same
        // result type that Response_Roll delivers, so resuming goes through the normal Roll
        // dispatch.
        yield return new WaitForSeconds(0.5f);
        Roll(ConvertData(curAdv));
    }

    /// <summary>
    /// Builds a minimal result from saved data. Only nextState and the exploration stamina are
    /// filled, and that stamina comes from curAdv, not from the parameter; every other field keeps
    /// what the constructors give it.
    /// </summary>
    public AdventureResult ConvertData(Log_ProtoBuf_Data.UserAdventure data)
    {
        AdventureResult refreshInfo = new AdventureResult();
        refreshInfo.nextState = data.data.state;
        refreshInfo.exploration = new AdventureExplorationResult();
        refreshInfo.exploration.curStack = curAdv.curStack;
        return refreshInfo;
    }

    public override void Request_Roll(int select)
    {
        base.Request_Roll(select);
    }

    public override void Response_Roll(Log_ProtoBuf_Data.AdventureResult data)
    {
        base.Response_Roll(data);

        // Only a response whose result code is 0 reaches Roll; any other code leaves the screen as
        // it is here.
        if (data.response.result == 0)
        {
            Roll(data);
        }
    }

    /// <summary>
    /// Dispatches one result. It records both states, then lets SkillPreProcess claim the result;
    /// if a skill coroutine takes over, nothing else runs here. Otherwise the pair of current and
    /// next state picks the animation. Pairs not matched below start nothing, for example a next
    /// DiceRoll after a current NormalResult.
    /// </summary>
    void Roll(AdventureResult data) // 연출
    {
        curState = data.state;
        nextState = data.nextState;

        Debug.Log("curState : " + data.state + " / nextState : " + data.nextState);


        // 스킬 결과가 있다면
        if(SkillPreProcess(data))
        {
            // 스킬이 진행된다
            return;
        }
        
        // 없으면 다음 프로세스로 이동
        switch (nextState)
        {
            // A next state of Ready arms the roll prompt whatever the current state is.
            case (int)STATE.Ready: // 주사위 선택
                ReadyToRoll();
                break;
            case (int)STATE.DiceRoll:
                // When the current state is still Ready no dice is animated and the prompt is
                // armed. A DiceRoll to DiceRoll result carries a dice value and is played.
                if (curState == (int)STATE.Ready)
                {
                    ReadyToRoll();
                }
                else if (curState == (int)STATE.DiceRoll)
                {
                    StartCoroutine(RollDice(data));
                }
                break;
            case (int)STATE.NormalResult:
                // NormalResult after Ready opens the result box directly, with no move to show.
                // From any other state the dice and the move play first, and MoveCharacter opens
                // the panel once it sees nextState is NormalResult.
                if (curState == (int)STATE.Ready) // 탐험 종료
                {
                    StartCoroutine(ShowResultPanel(data));
                }
                else // 주사위 굴리기
                {
                    StartCoroutine(RollDice(data));
                }
                break;
            case (int)STATE.ExtraRoll:
            case (int)STATE.ExtraResult: // 스테미나 0 이하 주사위 선택
                if (curState == (int)STATE.Ready)
                {
                    // With no stamina left, Request_Roll(0) is sent at once and nothing is shown;
                    // with stamina left the reward reveal runs.
                    if (curAdv.curStack <= 0) // 퇴각
                    {
                        Request_Roll(0);
                    }
                    else // 상자 줍기
                    {
                        StartCoroutine(ShowResultReward(data));
                    }
                }
                else if (curState == (int)STATE.DiceRoll)
                {
                    // From DiceRoll the move is animated, and MoveCharacter then sees the Extra
                    // state and sends Request_Roll(0) itself.
                    StartCoroutine(RollDice(data));
                }
                else if (curState == (int)STATE.NormalResult) // 상자 줍기
                {
                    // After NormalResult the reward for the opened box is revealed.
                    StartCoroutine(ShowResultReward(data));
                }
                break;
        }
    }

    // 주사위 굴리기 선택
    public void OnClick_Roll()
    {
        // canRoll is the gate shared with ReadyToRoll, EmergencyFood, Rush and MoveCharacter, so
        // taps before a coroutine re-arms it are ignored.
        if (!canRoll) return;
        
        // 초기화
        lab_log_dice.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_DiceNumber"), "?");
        lab_log_result.text = string.Empty;
        lab_log_effect.text = string.Empty;
        lab_log_roll.text = string.Empty;
        // Every plain step sends selection 0; only ShowResultPanel sends a value from 1 to 3.
        Request_Roll(0);
    }

    void ReadyToRoll()
    {
        lab_log_roll.text = Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_TouchRoll");
        this.canRoll = true;
    }

    /// <summary>
    /// Decides whether a skill in the result takes over the flow. It returns true only for IDs
    /// 161–168 (EmergencyFood) and 181–188 (Rush), whose coroutines then run the rest of the
    /// animation. IDs 174–178 call Shield but return false, so skill 175, for example, goes on to
    /// the dice path and MoveCharacter shows the shield. A null skill result, ID 0 or any other ID
    /// also returns false.
    /// </summary>
    bool SkillPreProcess(AdventureResult data)
    {
        if (data.generalSkillResult == null) return false;
        if (data.generalSkillResult.skill == 0) return false;

        // 특정 스킬은 프로세스에 바로 끼어듬 ( 스킬이 많아질경우 이 방식 사용 불가 )
        if (161 <= data.generalSkillResult.skill && data.generalSkillResult.skill <= 168) // 전투 중 회복
        {
            StartCoroutine(EmergencyFood(data));
            return true;
        }
        else if (174 <= data.generalSkillResult.skill && data.generalSkillResult.skill <= 178) // 방어
        {
            Shield();
            return false;
        }
        else if (181 <= data.generalSkillResult.skill && data.generalSkillResult.skill <= 188) // 전진
        {
            StartCoroutine(Rush(data));
            return true;
        }

        return false;
    }

    /// <summary>
    /// Shows a stamina-restoring skill in place of a dice roll. It disables rolling, waits 0.5 s,
    /// prints the skill name and the amount in generalSkillResult.value, then copies the new
    /// stamina from the result and redraws the bar. After one more second it re-arms the roll
    /// prompt without looking at nextState.
    /// </summary>
    IEnumerator EmergencyFood(AdventureResult data)
    {
        canRoll = false;
        yield return new WaitForSeconds(0.5f);

        skillTable.Row skill = Singleton<CSVDataManager>.instance.GetSkillInfo(data.generalSkillResult.skill);
        lab_log_result.text = string.Format("{0} {1}", skill.name, Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Skill_Activate"));
        lab_log_effect.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Explore_EmergencyFood"),
                            data.generalSkillResult.value);
        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_explore_heal);
        fx_Heal.Play();


        // 효과 표시
        curAdv.curStack = data.exploration.curStack;

        pb_stamina.value = (float)curAdv.curStack / (float)curAdv.maxStack;
        lab_stamina.text = string.Format("{0:n0} / {1:n0}", curAdv.curStack, curAdv.maxStack);

        yield return new WaitForSeconds(1f);
        lab_log_roll.text = Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_TouchRoll");
        canRoll = true;
    }

    void Shield()
    {
        // 이벤트 칸에서 처리..
    }

    /// <summary>
    /// Animates a forward-move skill. The board moves by generalSkillResult.value tiles with a 0.2
    /// argument, the landing field is handled the same way as in MoveCharacter, and the same
    /// nextState follow-up ends the coroutine.
    /// </summary>
    IEnumerator Rush(AdventureResult data)
    {
        canRoll = false;
        yield return new WaitForSeconds(0.5f);

        skillTable.Row skill = Singleton<CSVDataManager>.instance.GetSkillInfo(data.generalSkillResult.skill);
        lab_log_result.text = string.Format("{0} {1}", skill.name, Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Skill_Activate"));
        lab_log_effect.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Explore_Rush"),
                            data.generalSkillResult.value);
        

        // 이동 완료
        fieldController.MoveFrom(data.generalSkillResult.value, 0.2f);
        // Gives the move started by MoveFrom one frame before isScrolling is polled, so the wait
        // does not pass on a flag that is not set yet.
        yield return null; // 하루는 쉬어줘야함.
        yield return new WaitUntil(() => !fieldController.isScrolling);

        adv_exploration_fieldTable.Row info = Singleton<CSVDataManager>.instance.GetAdvExploreFieldInfo(data.exploration.field.id);
        // A field with no table row is labelled as the goal.
        if (info == null)
        {
            lab_log_result.text = Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Explore_Goal");
        }
        else
        {
            lab_log_result.text = info.name;
        }

        // Only positive field types carry an effect. Type 0 or below shows the goal text and
        // leaves stamina and position unchanged.
        if (data.exploration.field.type > 0)
        {
            switch (data.exploration.field.type)
            {
                case 1: // Stamina
                    // A positive stamina change shows a green "+N". Zero or below shows in red, so
                    // -2 shows "-2" inside NGUI color tags.
                    if (data.exploration.field.value > 0)
                    {
                        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_explore_heal);
                        lab_log_effect.text = string.Format("[54FF63FF]+{0:n0}[-]", data.exploration.field.value);
                        fx_Heal.Play();
                    }
                    else
                    {
                        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_battle_counteratack);
                        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_explore_damage);
                        lab_log_effect.text = string.Format("[FF3F3FFF]{0:n0}[-]", data.exploration.field.value);
                        fx_Damage.Play();
                    }
                    break;
                case 2: // Item
                // Types 2 and 4 both drop the item named by field.value; type 4 also plays the
                // jackpot effect.
                case 4:
                    itemTable.Row item = Singleton<CSVDataManager>.instance.GetItemInfo(data.exploration.field.value);
                    dropItem.Drop(item.id);
                    lab_log_effect.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Explore_GetItem"), item.name);
                    if (data.exploration.field.type == 4)
                    {
                        QualalinGraphics.instance.ShowJackpotEffect();
                    }
                    break;
                case 3: // 이벤트 4종
                    // Event values 1 to 3 move the board after a one-second pause: 1 calls MoveTo
                    // with 0.2 and 0, while 2 and 3 call MoveFrom with -3 and +3. Value 4 only
                    // plays effects, and its stamina change arrives through curStack below.
                    switch (data.exploration.field.value)
                    {
                        case 1: // 1칸 뒤로 가기
                            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_evil_dec);
                            yield return new WaitForSeconds(1f);
                            lab_log_effect.text = Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Explore_Trap_BackToStart");
                            fieldController.MoveTo(0.2f, 0);
                            break;
                        case 2: // 3칸 뒤로 가기
                            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_evil_dec);
                            yield return new WaitForSeconds(1f);
                            lab_log_effect.text = Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Explore_Trap_BackThree");
                            fieldController.MoveFrom(-3, 0f);
                            break;
                        case 3: // 3칸 앞으로 이동
                            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_timeline_loot);
                            yield return new WaitForSeconds(1f);
                            lab_log_effect.text = Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Explore_Trap_GoThree");
                            fieldController.MoveFrom(3, 0f);
                            break;
                        case 4: // 스테미너 절반
                            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_battle_counteratack);
                            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_explore_critical);
                            lab_log_effect.text = Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Explore_Trap_HalfStamina");
                            fx_Critical.Play();
                            break;
                    }
                    break;
            }

            // Stamina and position are read from the result rather than computed here, after the
            // effect has been shown.
            curAdv.curStack = data.exploration.curStack;
            cur_position = data.exploration.position;

            pb_stamina.value = (float)curAdv.curStack / (float)curAdv.maxStack;
            lab_stamina.text = string.Format("{0:n0} / {1:n0}", curAdv.curStack, curAdv.maxStack);

            // Waits for any event move to finish before showing the roll prompt.
            yield return new WaitUntil(() => !fieldController.isScrolling);
            lab_log_roll.text = Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_TouchRoll");
        }
        else
        {
            lab_log_result.text = Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Explore_Goal");
        }

        yield return null; // 하루는 쉬어줘야함.

        // The follow-up depends on nextState. An Extra state plays a sound, waits a second,
        // requests the next step and sends the failure analytics event. NormalResult teleports,
        // waits five seconds, sends the success event and opens the result panel. Anything else
        // re-arms rolling.
        if (nextState == (int)STATE.ExtraRoll || nextState == (int)STATE.ExtraResult)
        {
            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_hero_fire);
            yield return new WaitForSeconds(1f);
            Request_Roll(0);
            Singleton<Firebase_Manager>.instance.SendEvent_AdventureResult("탐험", curAdv.gate, "실패");
        }
        else if (nextState == (int)STATE.NormalResult)
        {
            fieldController.Teleport();
            yield return new WaitForSeconds(5f);
            Singleton<Firebase_Manager>.instance.SendEvent_AdventureResult("탐험", curAdv.gate, "성공");
            StartCoroutine(ShowResultPanel(data));
        }
        else
        {
            canRoll = true;
        }
    }


    /// <summary>
    /// Plays the dice. It shows the widget and sets the idle trigger, then a frame later fires the
    /// trigger named by DICE followed by the rolled number, so dice 4 appends "4". The die stays
    /// visible for 1.5 s in all, then the number goes to the log and MoveCharacter starts.
    /// </summary>
    IEnumerator RollDice(AdventureResult data) // 다음 연출까지 대기
    {
        widget_dice.alpha = 1f;
        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_gold_inc);
        diceAnimator.SetTrigger("tIdle");
        yield return null;
        diceAnimator.SetTrigger(DICE + data.exploration.dice);
        yield return new WaitForSeconds(1f);
        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_timeline_loot);
        yield return new WaitForSeconds(0.5f);
        widget_dice.alpha = 0f;

        lab_log_dice.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_DiceNumber"), data.exploration.dice);
        lab_log_result.text = string.Empty;
        lab_log_effect.text = string.Empty;
        lab_log_roll.text = string.Empty;

        StartCoroutine(MoveCharacter(data));
    }

    /// <summary>
    /// Moves the avatar by the dice value and applies what the landing field does. When the result
    /// carries any skill, the field-effect branch is skipped. Shield skills 174–178 get their own
    /// display and the shared follow-up; other skill IDs only replace the result label and drop to
    /// the follow-up at the bottom. Without a skill, the field logic matches Rush.
    /// </summary>
    IEnumerator MoveCharacter(AdventureResult data)
    {
        fieldController.MoveFrom(data.exploration.dice, 0f);
        yield return null; // 하루는 쉬어줘야함.
        yield return new WaitUntil(() => !fieldController.isScrolling); // 이동 완료

        adv_exploration_fieldTable.Row info = Singleton<CSVDataManager>.instance.GetAdvExploreFieldInfo(data.exploration.field.id);
        if(info == null)
        {
            lab_log_result.text = Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Explore_Goal");
        }
        else
        {
            lab_log_result.text = info.name;
        }

        // 스킬 처리
        if (data.generalSkillResult != null && data.generalSkillResult.skill != 0)
        {
            skillTable.Row skill = Singleton<CSVDataManager>.instance.GetSkillInfo(data.generalSkillResult.skill);
            lab_log_result.text = string.Format("{0} {1}", skill.name, Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Skill_Activate"));
            if (174 <= data.generalSkillResult.skill && data.generalSkillResult.skill <= 178)
            {
                // Parenting to the avatar with a zero local position puts the shield on the
                // character and makes it move with it.
                ParticleSystem ps = Instantiate(fx_shield, new Vector3(0f, 0f, 0f), Quaternion.identity) as ParticleSystem;
                ps.transform.parent = fieldController.player_character.transform;
                ps.transform.localPosition = new Vector3(0, 0, 0);
                ps.Play();
                Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_skill_shield);

                lab_log_result.text = string.Format("{0} {1}", skill.name, Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Skill_Activate"));
                // Formats the remaining count from the result together with the skill's table
                // value.
                lab_log_effect.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Explore_Shield"), data.generalSkillResult.remain, skill.value);

                yield return new WaitForSeconds(1f);

                // This is the same follow-up as at the end of the method, repeated because the
                // yield break below skips that code.
                if (nextState == (int)STATE.ExtraRoll || nextState == (int)STATE.ExtraResult)
                {
                    Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_hero_fire);
                    yield return new WaitForSeconds(1f);
                    Request_Roll(0);
                    Singleton<Firebase_Manager>.instance.SendEvent_AdventureResult("탐험", curAdv.gate, "실패");
                }
                else if (nextState == (int)STATE.NormalResult)
                {
                    fieldController.Teleport();
                    yield return new WaitForSeconds(5f);
                    StartCoroutine(ShowResultPanel(data));
                    Singleton<Firebase_Manager>.instance.SendEvent_AdventureResult("탐험", curAdv.gate, "성공");
                }
                else
                {
                    canRoll = true;
                }
                yield break;
            }
        }
        else if (data.exploration.field.type > 0)
        {
            switch (data.exploration.field.type)
            {
                case 1: // Stamina
                    if (data.exploration.field.value > 0)
                    {
                        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_explore_heal);
                        lab_log_effect.text = string.Format("[54FF63FF]+{0:n0}[-]", data.exploration.field.value);
                        fx_Heal.Play();
                    }
                    else
                    {
                        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_battle_counteratack);
                        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_explore_damage);
                        lab_log_effect.text = string.Format("[FF3F3FFF]{0:n0}[-]", data.exploration.field.value);
                        fx_Damage.Play();
                    }
                    break;
                case 2: // Item
                case 4:
                    itemTable.Row item = Singleton<CSVDataManager>.instance.GetItemInfo(data.exploration.field.value);
                    dropItem.Drop(item.id);
                    lab_log_effect.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Explore_GetItem"), item.name);
                    if (data.exploration.field.type == 4)
                    {
                        QualalinGraphics.instance.ShowJackpotEffect();
                    }
                    break;
                case 3: // 이벤트 4종
                    switch (data.exploration.field.value)
                    {
                        case 1: // 1칸 뒤로 가기
                            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_evil_dec);
                            yield return new WaitForSeconds(1f);
                            lab_log_effect.text = Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Explore_Trap_BackToStart");
                            fieldController.MoveTo(0.2f, 0);
                            break;
                        case 2: // 3칸 뒤로 가기
                            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_evil_dec);
                            yield return new WaitForSeconds(1f);
                            lab_log_effect.text = Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Explore_Trap_BackThree");
                            fieldController.MoveFrom(-3, 0f);
                            break;
                        case 3: // 3칸 앞으로 이동
                            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_timeline_loot);
                            yield return new WaitForSeconds(1f);
                            lab_log_effect.text = Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Explore_Trap_GoThree");
                            fieldController.MoveFrom(3, 0f);
                            break;
                        case 4: // 스테미너 절반
                            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_battle_counteratack);
                            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_explore_critical);
                            lab_log_effect.text = Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Explore_Trap_HalfStamina");
                            fx_Critical.Play();
                            break;
                    }
                    break;
            }

            // As in Rush, stamina and position come from the result once the effect has been
            // shown.
            curAdv.curStack = data.exploration.curStack;
            cur_position = data.exploration.position;

            pb_stamina.value = (float)curAdv.curStack / (float)curAdv.maxStack;
            lab_stamina.text = string.Format("{0:n0} / {1:n0}", curAdv.curStack, curAdv.maxStack);

            yield return new WaitUntil(() => !fieldController.isScrolling);
            lab_log_roll.text = Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_TouchRoll");
        }
        else
        {
            lab_log_result.text = Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Explore_Goal");
        }

        yield return null; // 하루는 쉬어줘야함.

        // 캐릭터가 스테미너 0에 도달했을 때
        // 스테미나 0 하지만 BackAttack 성공해서 루팅 가능
        // 스테미나 0 이하, 루팅 실퍠 -> ExtraRoll
        if(nextState == (int)STATE.ExtraRoll || nextState == (int)STATE.ExtraResult)
        {
            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_hero_fire);
            yield return new WaitForSeconds(1f);
            Request_Roll(0);
            Singleton<Firebase_Manager>.instance.SendEvent_AdventureResult("탐험", curAdv.gate, "실패");
        }
        else if(nextState == (int)STATE.NormalResult)
        {
            fieldController.Teleport();
            yield return new WaitForSeconds(5f);
            StartCoroutine(ShowResultPanel(data));
            Singleton<Firebase_Manager>.instance.SendEvent_AdventureResult("탐험", curAdv.gate, "성공");
        }
        else // 다시 한번 굴림
        {
            canRoll = true;
        }
    }

    /// <summary>
    /// Shows the closed reward box with its rotation tween and waits for a press;
    /// Input.GetMouseButtonDown is true only in the frame the button goes down. Random.Range with
    /// int bounds excludes the upper bound, so the request sends 1, 2 or 3.
    /// </summary>
    IEnumerator ShowResultPanel(AdventureResult data)
    {
        advMng.advSkillController.Hide();

        // 위젯 활성화
        widget_reward.alpha = 1f;
        spr_box.alpha = 1f;
        spr_result_item.alpha = 0f;
        tr_box.enabled = true;
        lab_result_message.text = Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Explore_RewardMessage");
        yield return new WaitUntil(() => Input.GetMouseButtonDown(0));

        Request_Roll(UnityEngine.Random.Range(1, 4));
    }

    /// <summary>
    /// Reveals the item from finalResult in place of the box. If that ID has no item row, the
    /// screen hides and the next step is requested at once. Otherwise it waits 0.5 s before polling
    /// for a press, so the reveal is on screen before a tap can dismiss it, then sends
    /// Request_Roll(0).
    /// </summary>
    IEnumerator ShowResultReward(AdventureResult data)
    {
        fx_jackpot.Play();
        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_hero_tier_up);
        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_battle_attack_critical);

        spr_result_item.alpha = 1f;
        spr_box.alpha = 0f;
        tr_box.enabled = false;

        // 아이템 획득
        itemTable.Row item = Singleton<CSVDataManager>.instance.GetItemInfo(data.exploration.finalResult);
        if (item == null)
        {
            Hide();
            Request_Roll(0);
            yield break;
        }
        spr_result_item.spriteName = item.icon;
        lab_result_message.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Explore_RewardResult"), item.name);
        yield return new WaitForSeconds(0.5f);
        yield return new WaitUntil(() => Input.GetMouseButtonDown(0));

        Request_Roll(0);
    }

}
