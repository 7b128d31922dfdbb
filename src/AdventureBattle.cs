/*
 * Runs the dice battle screen of an adventure: Show resets every widget, StartGame starts Init,
 * and Init feeds the saved adventure state into Roll as if it were a server reply. Roll picks a
 * coroutine from the pair of current and next states: a monster entrance, one attack exchange, a
 * kill, the reward pick or the reward result. Each coroutine ends by setting canRoll so the player
 * can roll again, or by calling Request_Roll itself. The server's answer returns through
 * Response_Roll into Roll, which closes the loop. The coroutines share prev_monsterHp, cur_monster
 * and the bSelect/select_reward pair, which carries the player's reward choice into the coroutine
 * waiting for it.
 */
using System.Collections;
using System.Collections.Generic;
using Log_ProtoBuf_Data;
using TheLogData;
using UnityEngine;

public class AdventureBattle : AdventureGame
{
    /// <summary>
    /// Show sets its tweenTarget to null, so pressing the button drives no tween.
    /// </summary>
    public UIButton btn_roll;

    public TweenAlpha ta_monster_group;
    public TweenAlpha ta_player_group;
    public UILabel lab_room_name;
    public UILabel lab_room_summary;
    public UILabel lab_team_name;
    public UILabel lab_team_bp;
    /// <summary>
    /// InitMonsterIcon always touches slots 0 to 3, so both icon arrays need at least four entries.
    /// Slot 0 gets its death mark in the boss branch of SlayMonster, and higher slots through the
    /// cur_monster countdown.
    /// </summary>
    public UISprite[] spr_icon_monsters;
    public UISprite[] spr_deathmark_monsters;
    public UISprite spr_bg_monsters;
    public UIProgressBar pb_monster;
    public UILabel lab_monster_hp;
    public UILabel lab_monster_name;
    public UILabel lab_monster_damage;
    public UILabel lab_dice_min;
    public Character character_monster;
    public TweenAlpha ta_monster;
    public TweenPosition tp_monster;
    public UIProgressBar pb_player;
    public UILabel lab_player_hp;
    public UILabel lab_player_name;
    public UILabel lab_log_dice;
    public UILabel lab_log_result;
    public UILabel lab_log_damage;
    public UILabel lab_log_roll;

    public UIWidget widget_dice;
    public UISprite spr_dice;
    public Animator animator_dice;
    public Transform target_root;

    public UILabel lab_text_monster;
    public TweenAlpha ta_text_monster;
    public TweenPosition tp_text_monster;
    public TweenScale ts_text_monster;
    public Animator animator_monster;

    public TweenAlpha ta_deathmark;
    public TweenScale ts_deathmark;
    public AdventureBattle_DropItem drop_item;

    public GameObject fx_attack;
    public GameObject fx_drop;
    public GameObject fx_jackpot;
    public GameObject fx_critical;

    public UILabel lab_text_player;
    public TweenAlpha ta_text_player;
    public TweenPosition tp_text_player;
    public TweenScale ts_text_player;
    public TweenAlpha ta_blood;

    public UIWidget widget_reward;
    public TweenAlpha ta_reward_root;
    public UISprite spr_reward_item;
    public UILabel lab_reward_name;
    public UILabel[] lab_reward_counts;
    public TweenPosition[] tp_reward_selects;
    public TweenAlpha ta_reward_message;
    public UILabel lab_reward_result;
    /// <summary>
    /// Background width for a single icon. Each further monster adds 50, so a monsterCount of 2
    /// gives 65 + 100 = 165.
    /// </summary>
    private readonly int BASE_SIZE = 65;

    /// <summary>
    /// Colors for the floating player text: red for damage taken, green for healing and dodges.
    /// </summary>
    private Color negativeColor = new Color(1, 0, 0, 1);
    private Color positiveColor = new Color(0, 1, 0, 1);

    public GameObject[] jackpot_auras;

    public GameObject fx_emergencyTreatment;
    public ParticleSystem fx_damageReflection;
    public AdventureBattle_MultiAttack fx_multiAttack;

    /// <summary>
    /// Start position of the three reward cards. Show snaps them here, and ShowRewardList tweens
    /// them from here to their row slots.
    /// </summary>
    private readonly Vector3 starting_point = new Vector3(600.0f, 50.0f, 0f);

    public int SELECT_1 = 1;
    public int SELECT_2 = 2;
    public int SELECT_3 = 3;

    /// <summary>
    /// HP last shown for the current monster. MultiAttack hits count down from this value before
    /// the final sync.
    /// </summary>
    private long prev_monsterHp;
    private int nextState;
    private int curState;
    /// <summary>
    /// Set by OnClick_SelectReward and polled by ShowRewardList. Only Show clears it, so the flag
    /// stays true after a pick.
    /// </summary>
    private bool bSelect;
    /// <summary>
    /// The reward choice, starting at 1. A value of 0 or less means no card was chosen, and
    /// ShowRewardResult indexes the card arrays with select_reward - 1.
    /// </summary>
    private int select_reward;
    private int monster_count;
    /// <summary>
    /// Slot that the next non-boss kill marks dead. It starts at monsterCount and goes down by one
    /// per kill.
    /// </summary>
    private int cur_monster;

    /// <summary>
    /// Puts every tween, label, bar and reward card back at rest before base.Show, so a reopened
    /// screen shows nothing from the last battle.
    /// </summary>
    public override void Show(UserAdventure data)
    {
        fab.UpdateDistrict(17);

        // Parks the monster at x -800, the same point tp_monster.from uses in EncounterMonster, so
        // the slide-in starts where the sprite already sits.
        tp_monster.transform.localPosition = new Vector3(-800f, -160f, 0);
        ta_monster_group.value = 0;
        ta_player_group.value = 0;

        widget_dice.alpha = 0;
        monster_count = 0;
        cur_monster = 0;
        pb_monster.value = 0;
        pb_player.value = 0;
        lab_monster_hp.text = string.Empty;
        lab_player_hp.text = string.Empty;

        btn_roll.tweenTarget = null;

        ta_text_monster.value = 0;
        ta_text_player.value = 0;
        ta_blood.value = 0;
        ta_deathmark.value = 0;
        animator_monster.enabled = false;

        widget_reward.alpha = 0;
        ta_reward_root.value = 0;
        spr_reward_item.spriteName = string.Empty;
        lab_reward_name.text = string.Empty;
        lab_reward_result.text = string.Empty;
        // The reward counts stay hidden as "?" until ShowRewardResult writes the chosen card's
        // real count.
        lab_reward_counts[0].text = "?";
        lab_reward_counts[1].text = "?";
        lab_reward_counts[2].text = "?";
        tp_reward_selects[0].value = starting_point;
        tp_reward_selects[1].value = starting_point;
        tp_reward_selects[2].value = starting_point;
        ta_reward_message.value = 0;

        // This is the only place the selection is reset. Without it, a choice left from an earlier
        // battle would satisfy the next reward wait at once.
        bSelect = false;
        select_reward = 0;
        for (int i = 0; i < jackpot_auras.Length; i++)
        {
            jackpot_auras[i].SetActive(false);
        }

        base.Show(data);

        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_battle_enter);
        Singleton<SoundPool>.instance.PlayBgm(Singleton<SoundPool>.instance.bgm_adv_battle);

        Tutorial_WebImage tutorialBanner = FindObjectOfType<Tutorial_WebImage>();
        if (tutorialBanner != null)
            tutorialBanner.Check_FirstTutorial("Dungeon_Battle");
    }

    public override void Hide()
    {
        base.Hide();
        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_battle_exit);
        Singleton<SoundPool>.instance.StopBgm();
    }

    public override void OnHideFinished()
    {
        base.OnHideFinished();
    }

    /// <summary>
    /// Keeps the Init coroutine handle in the inherited cor_init field.
    /// </summary>
    public override void StartGame()
    {
        base.StartGame();
        cor_init = StartCoroutine(Init());
    }

    /// <summary>
    /// Fills the room, team and player labels, then fades in the player group over two half-second
    /// steps. It then converts the saved adventure into a result and passes it to Roll, so a
    /// resumed adventure continues from its stored state.
    /// </summary>
    private IEnumerator Init()
    {
        adv_battle_roomTable.Row room = Singleton<CSVDataManager>.instance.GetAdvBattleRoomInfo(curAdv.gate);
        lab_room_name.text = room.name;
        lab_room_summary.text = $"#{room.summary}";
        lab_team_name.text = curTeam.teamname.Value;
        lab_team_bp.text = $"{Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_TeamBp")} : {curAdv.data.battle.bp.ToString("n0")}";

        // The bar starts full here. EncounterMonster and BattleEffect later set the real ratio
        // from the server HP.
        pb_player.value = 1;
        lab_player_name.text = Singleton<TheLog_DataManager>.instance.Data_UserInfo.name.Value;
        lab_player_hp.text = $"{curAdv.curStack.ToString("n0")} / {curAdv.maxStack.ToString("n0")}";
        // Passing an empty string fills the dice-number template with no number until a roll
        // lands.
        lab_log_dice.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_DiceNumber"), string.Empty);
        lab_log_result.text = string.Empty;
        lab_log_damage.text = string.Empty;
        lab_log_roll.text = string.Empty;

        // A dice alpha of 0.3 marks rolling as unavailable. Every path that sets canRoll to true
        // also raises the dice back to 1.
        spr_dice.alpha = 0.3f;

        // A negative monster count sends an exit request. The coroutine still runs on afterwards.
        if (curAdv.data.battle.monsterCount < 0)
        {
            LogNetworkController.instance.AdventureExit(Response_AdventureExit);
        }

        // Both start at the same count. monster_count keeps it, and cur_monster is counted down as
        // kill marks are placed.
        monster_count = curAdv.data.battle.monsterCount;
        cur_monster = curAdv.data.battle.monsterCount;

        InitMonsterIcon();

        yield return new WaitForSeconds(0.5f);

        ta_player_group.from = 0;
        ta_player_group.to = 1;
        ta_player_group.ResetToBeginning();
        ta_player_group.PlayForward();

        yield return new WaitForSeconds(0.5f);

        // canRoll is raised before Roll, so a dispatch that waits for input can accept it straight
        // away.
        canRoll = true;
        Roll(ConvertData(curAdv));
    }

    /// <summary>
    /// Builds a result from the stored adventure. Its nextState is the saved state, and its state
    /// is left at the type's default, so Roll reads that default as curState. When the saved state
    /// is 0, the monster id and HP are zeroed rather than copied.
    /// </summary>
    public AdventureResult ConvertData(UserAdventure data)
    {
        AdventureResult data1 = new AdventureResult();
        data1.nextState = data.data.state;
        data1.battle = new AdventureBattleResult();

        if (data.data.state == 0)
        {
            data1.battle.monster = 0;
            data1.battle.monsterHp = 0;
        }
        else
        {
            data1.battle.monster = data.data.battle.monsterId;
            data1.battle.monsterHp = data.data.battle.monsterHp;
        }

        data1.battle.resultItem = data.data.battle.finalResult;
        // The player's current HP is carried in curStack, which is why Init and the HP labels read
        // it against maxStack.
        data1.battle.playerHp = data.curStack;

        return data1;
    }

    /// <summary>
    /// After the base call sends the request, this clears the log lines and dims the dice until the
    /// reply is played out.
    /// </summary>
    public override void Request_Roll(int select)
    {
        base.Request_Roll(select);
        lab_log_dice.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_DiceNumber"), string.Empty);
        lab_log_result.text = string.Empty;
        lab_log_damage.text = string.Empty;
        lab_log_roll.text = string.Empty;
        spr_dice.alpha = 0.3f;
    }

    /// <summary>
    /// Only a reply with ERROR_CODE.NONE reaches Roll. Any other result stops here, with nothing
    /// further started by this class.
    /// </summary>
    public override void Response_Roll(AdventureResult data)
    {
        base.Response_Roll(data);

        if (data.response.result == (int)ERROR_CODE.NONE)
        {
            Roll(data);
        }
    }

    /// <summary>
    /// Dispatches on nextState, and uses curState to tell entering a fight from continuing one. For
    /// example, BEGIN to MONSTER plays EncounterMonster, while MONSTER to MONSTER plays one more
    /// BattleEffect exchange. MONSTER to BOSS plays BattleEffect, which then starts SlayMonster
    /// because nextState is BOSS.
    /// </summary>
    private void Roll(AdventureResult data)
    {
        curState = data.state;
        nextState = data.nextState;

        Debug.Log($"curState : {data.state}/ nextState : {data.nextState}");

        // A true result means the skill step has fully handled this reply, so the state dispatch
        // is skipped.
        if(SkillPreProcess(data) == true)
        {
            return;
        }

        switch (nextState)
        {
            // The begin state asks for the next step at once, with selection 0 and no player
            // input.
            case (int)ADVENTURE_STATE.BATTLE_BEGIN:
                Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_hero_trade_on);
                Request_Roll(0);
                break;
            // Reaching BOSS straight from a combat state plays the final exchange first. From any
            // other state, the kill is shown directly.
            case (int)ADVENTURE_STATE.BATTLE_BOSS:
                if (curState == (int)ADVENTURE_STATE.BATTLE_MONSTER || curState == (int)ADVENTURE_STATE.BATTLE_BOSS_START)
                {
                    StartCoroutine(BattleEffect(data));
                }
                else
                {
                    StartCoroutine(SlayMonster(data, false));
                }

                break;
            case (int)ADVENTURE_STATE.BATTLE_MONSTER:
                if (curState == (int)ADVENTURE_STATE.BATTLE_BEGIN || curState == (int)ADVENTURE_STATE.BATTLE_BOSS)
                {
                    StartCoroutine(EncounterMonster(data, false));
                }
                else
                {
                    StartCoroutine(BattleEffect(data));
                }

                break;
            case (int)ADVENTURE_STATE.BATTLE_BOSS_START:
                if (curState == (int)ADVENTURE_STATE.BATTLE_BEGIN || curState == (int)ADVENTURE_STATE.BATTLE_BOSS)
                {
                    StartCoroutine(EncounterMonster(data, true));
                }
                else
                {
                    StartCoroutine(BattleEffect(data));
                }

                break;
            case (int)ADVENTURE_STATE.BATTLE_SKILL:
                StartCoroutine(BattleEffect(data));
                break;
            case (int)ADVENTURE_STATE.BATTLE_SELECT:
                StartCoroutine(ShowRewardList(data));
                break;
            // Both loss states share one path. After a combat state they show the last exchange,
            // and after a reward selection they show the reward result. Any other curState starts
            // nothing.
            case (int)ADVENTURE_STATE.RESULT_LOSE:
            case (int)ADVENTURE_STATE.RESULT_LOSE_EXIT:
            {
                if (curState == (int)ADVENTURE_STATE.BATTLE_MONSTER ||
                    curState == (int)ADVENTURE_STATE.BATTLE_BOSS_START)
                {
                    StartCoroutine(BattleEffect(data));
                    // Reports the adventure result with the gate and a result label picked by the
                    // branch.
                    Singleton<Firebase_Manager>.instance.SendEvent_AdventureResult("전투", curAdv.gate, "실패");
                }
                else if(curState == (int)ADVENTURE_STATE.BATTLE_SELECT)
                {
                    StartCoroutine(ShowRewardResult(data));
                    Singleton<Firebase_Manager>.instance.SendEvent_AdventureResult("전투", curAdv.gate, "성공");
                }

                break;
            }
        }
    }

    /// <summary>
    /// Ignores taps while canRoll is false, which covers the time any animation is still playing.
    /// </summary>
    public void OnClick_Battle_Roll()
    {
        if (!canRoll)
        {
            return;
        }

        Request_Roll(0);
    }

    /// <summary>
    /// Only records the choice. The WaitUntil in ShowRewardList sees bSelect and sends the request.
    /// </summary>
    public void OnClick_SelectReward(int select)
    {
        if (!canRoll)
        {
            return;
        }

        select_reward = select;
        bSelect = true;
    }

    /// <summary>
    /// Shows monsterCount + 1 icons and hides the rest of the four slots. With monsterCount 2,
    /// slots 0 to 2 are visible, slot 3 is hidden, and the background is 165 wide. Every death mark
    /// starts hidden.
    /// </summary>
    public void InitMonsterIcon()
    {
        for (int i = 0; i < 4; i++)
        {
            if (i < (curAdv.data.battle.monsterCount + 1))
            {
                spr_icon_monsters[i].alpha = 1;
                spr_deathmark_monsters[i].alpha = 0;
            }
            else
            {
                spr_icon_monsters[i].alpha = 0;
                spr_deathmark_monsters[i].alpha = 0;
            }
        }

        spr_bg_monsters.width = (BASE_SIZE + (50 * curAdv.data.battle.monsterCount));
    }

    /// <summary>
    /// Splits skill ids into bands. 101–108 plays EmergencyTreatment and returns true, replacing
    /// the normal dispatch. 111–118 and 121–128 call their hooks and return false, so BattleEffect
    /// still runs and shows their visuals. A null result, skill 0 or any id outside the bands
    /// leaves Roll unchanged.
    /// </summary>
    private bool SkillPreProcess(AdventureResult data)
    {
        if(data.generalSkillResult == null || data.generalSkillResult.skill == 0)
        {
            return false;
        }

        if(101 <= data.generalSkillResult.skill && data.generalSkillResult.skill <= 108)
        {
            StartCoroutine(EmergencyTreatment(data));
            return true;
        }
        else if(111 <= data.generalSkillResult.skill && data.generalSkillResult.skill <= 118)
        {
            DamageReflection();
            return false;
        }
        else if(121 <= data.generalSkillResult.skill && data.generalSkillResult.skill <= 128)
        {
            MultiAttack();
            return false;
        }

        return false;
    }

    /// <summary>
    /// Shows a heal without touching the monster or the state machine. It blocks rolling, shows the
    /// skill name and a green "+value", moves the player bar to the server HP, then reopens rolling
    /// after one second.
    /// </summary>
    private IEnumerator EmergencyTreatment(AdventureResult data)
    {
        canRoll = false;

        yield return new WaitForSeconds(0.5f);

        skillTable.Row skill = Singleton<CSVDataManager>.instance.GetSkillInfo(data.generalSkillResult.skill);

        lab_log_result.text = $"{skill.name} {Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Skill_Activate")}";
        lab_log_damage.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_EmergencyTreatment"), data.generalSkillResult.value);


        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_explore_heal);
        lab_text_player.color = positiveColor;
        lab_text_player.text = $"+{data.generalSkillResult.value:n0}";

        ta_text_player.ResetToBeginning();
        ta_text_player.from = 1;
        ta_text_player.to = 0;
        ta_text_player.PlayForward();

        tp_text_player.ResetToBeginning();
        tp_text_player.from = new Vector3(0, 25, 0);
        tp_text_player.to = new Vector3(0, 65, 0);
        tp_text_player.PlayForward();

        ts_text_player.ResetToBeginning();
        ts_text_player.from = new Vector3(1.2f, 1.2f, 1);
        ts_text_player.to = new Vector3(1, 1, 1);
        ts_text_player.PlayForward();

        // Dividing as doubles avoids integer truncation. For example, 750 HP of a 1,000 maximum
        // gives 0.75 rather than 0.
        pb_player.value = (float)((double)data.battle.playerHp / (double)curAdv.maxStack);
        lab_player_hp.text = $"{data.battle.playerHp.ToString("n0")} / {curAdv.maxStack.ToString("n0")}";

        yield return new WaitForSeconds(1f);

        lab_log_roll.text = Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_TouchRoll");

        spr_dice.alpha = 1;
        canRoll = true;
    }

    private void DamageReflection()
    {

    }

    private void MultiAttack()
    {

    }

    /// <summary>
    /// Loads the monster row, builds its body from five sprite names (the row's img plus a part
    /// suffix), fills the monster panel and syncs both HP bars. It then fades the group in, slides
    /// the monster from x -800 to 0 with a boss or normal cue, and opens rolling.
    /// </summary>
    private IEnumerator EncounterMonster(AdventureResult data, bool isBoss)
    {
        adv_battle_monsterTable.Row monster = Singleton<CSVDataManager>.instance.GetAdvBattleMonsterInfo(data.battle.monster);

        Dictionary<Character_Parts, string> partsData = new Dictionary<Character_Parts, string>();

        partsData.Add(Character_Parts.Parts_Head, monster.img + "_head");
        partsData.Add(Character_Parts.Parts_HeadBack, monster.img + "_head_back");
        partsData.Add(Character_Parts.Parts_Mid, monster.img + "_top");
        partsData.Add(Character_Parts.Parts_Bottom, monster.img + "_bot");
        partsData.Add(Character_Parts.Parts_ETC, monster.img + "_etc");

        character_monster.SetCharacterImage(partsData, 0, 0);
        character_monster.ResetBottomPivot();

        lab_monster_name.text = monster.name;
        // Shows the damage range as powervalue times min_power and max_power, cut to whole
        // numbers. A powervalue of 200 with 0.5 and 1.5 shows "200 ~ 300"? No: it shows "100 ~
        // 300".
        lab_monster_damage.text = $"{Singleton<LocalizeSystem>.instance.GetSystemText("Damage")} : {((long)((double)monster.powervalue * monster.min_power)).ToString("n0")} ~ {((long)((double)monster.powervalue * monster.max_power)).ToString("n0")}";
        lab_dice_min.text = $"▲ {monster.min_dice}";

        pb_monster.value = (float)((double)data.battle.monsterHp / (double)monster.hpvalue);
        lab_monster_hp.text = $"{data.battle.monsterHp.ToString("n0")} / {monster.hpvalue.ToString("n0")}";
        // Records the starting HP as the baseline for later multi-hit countdowns.
        prev_monsterHp = data.battle.monsterHp;

        pb_player.value = (float)((double)data.battle.playerHp / (double)curAdv.maxStack);
        lab_player_hp.text = $"{data.battle.playerHp.ToString("n0")} / {curAdv.maxStack.ToString("n0")}";

        ta_monster_group.from = 0;
        ta_monster_group.to = 1;
        ta_monster_group.ResetToBeginning();
        ta_monster_group.PlayForward();

        yield return new WaitForSeconds(0.5f);

        if (isBoss)
        {
            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_battle_encounter_boss);
        }
        else
        {
            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_battle_encounter_monster);
        }

        ta_monster.from = 0;
        ta_monster.to = 1;
        ta_monster.ResetToBeginning();
        ta_monster.PlayForward();

        tp_monster.from = new Vector3(-800, -160, 0);
        tp_monster.to = new Vector3(0, -160, 0);
        tp_monster.ResetToBeginning();
        tp_monster.PlayForward();

        yield return new WaitForSeconds(0.5f);
        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_roll_ready);

        // Fills the waiting text with the monster's min_dice, the same number shown next to the ▲
        // label.
        lab_log_dice.text = $"{string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_WaitRoll"), monster.min_dice)}";
        lab_log_result.text = string.Empty;
        lab_log_damage.text = string.Empty;
        lab_log_roll.text = Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_TouchRoll");

        spr_dice.alpha = 1;
        canRoll = true;
    }

    /// <summary>
    /// Plays the dice roll, then exactly one of three branches: skill visuals, the player's attack
    /// (hit or miss), or the monster's counter (hit or dodge). It then syncs both bars to the
    /// server values and chooses the next step from nextState.
    /// </summary>
    private IEnumerator BattleEffect(AdventureResult data)
    {

        adv_battle_monsterTable.Row monster = Singleton<CSVDataManager>.instance.GetAdvBattleMonsterInfo(data.battle.monster);

        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_gold_inc);

        widget_dice.alpha = 1;
        animator_dice.SetTrigger("tIdle");

        // Waits one frame so the idle trigger and the face trigger are set in separate frames.
        yield return 0;

        // The trigger name is the inherited DICE string followed by the rolled number.
        animator_dice.SetTrigger(DICE + data.battle.dice);

        yield return new WaitForSeconds(1f);

        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_timeline_loot);

        yield return new WaitForSeconds(0.5f);

        widget_dice.alpha = 0;

        yield return new WaitForSeconds(0.2f);

        lab_log_dice.text = $"{string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_DiceNumber"), data.battle.dice)}";

        // Any skill result with a nonzero id takes this branch instead of the attack or counter
        // branches, even when isAttack is set.
        if (data.generalSkillResult != null && data.generalSkillResult.skill != 0)
        {
            skillTable.Row skill = Singleton<CSVDataManager>.instance.GetSkillInfo(data.generalSkillResult.skill);
            lab_log_result.text = $"{skill.name} {Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Skill_Activate")}";

            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_skill_activate);

            // The reflection band spawns the reflection particles and the critical effect, and
            // shows the reflected value as damage on the monster.
            if (111 <= data.generalSkillResult.skill && data.generalSkillResult.skill <= 118)
            {
                Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_skill_activate);

                yield return new WaitForSeconds(0.5f);

                Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_skill_icebreak);

                ParticleSystem ps = Instantiate(fx_damageReflection, new Vector3(0f, 0f, 0f), Quaternion.identity);
                ps.Play();

                yield return new WaitForSeconds(0.5f);

                lab_log_damage.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_DamageReflecting"), data.generalSkillResult.value);


                ta_text_monster.ResetToBeginning();
                ta_text_monster.from = 1;
                ta_text_monster.to = 0;
                ta_text_monster.PlayForward();

                tp_text_monster.ResetToBeginning();
                tp_text_monster.from = new Vector3(70, 120, 0);
                tp_text_monster.to = new Vector3(70, 160, 0);
                tp_text_monster.PlayForward();

                GameObject.Instantiate(fx_critical, new Vector3(0f, 0f, 0f), Quaternion.identity);
                Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_battle_attack_critical);

                ts_text_monster.ResetToBeginning();
                ts_text_monster.from = new Vector3(2, 2, 1);
                ts_text_monster.to = new Vector3(1.3f, 1.3f, 1);
                ts_text_monster.PlayForward();

                lab_text_monster.text = $"-{data.generalSkillResult.value:n0}";

                animator_monster.enabled = true;
                animator_monster.SetTrigger("tHit");

            }
            else if(121 <= data.generalSkillResult.skill && data.generalSkillResult.skill <= 128)
            {
                yield return new WaitForSeconds(0.5f);

                // Each hit is value / skill.value. With value 900, skill.value 3 and 1,000 HP, the
                // bar steps to 700, 400 and 100, with 0.1 s between hits.
                lab_log_damage.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_MultiAttack"), data.generalSkillResult.value / skill.value, skill.value);

                animator_monster.enabled = true;
                for (int i = 0; i < skill.value; i++)
                {
                    AdventureBattle_MultiAttack fx = Instantiate(fx_multiAttack, new Vector3(0f, 0f, 0f), Quaternion.identity);
                    fx.Play(target_root, data.generalSkillResult.value, skill.value);

                    long dmg = data.generalSkillResult.value / skill.value;
                    long result_hp = prev_monsterHp - ((i + 1)*dmg);

                    pb_monster.value = (float)(result_hp / (double)monster.hpvalue);
                    // The label shows zero when the running total drops below it. The bar gets the
                    // raw ratio, and the server HP overwrites both after the branch.
                    lab_monster_hp.text = $"{(result_hp < 0 ? 0 : result_hp):n0} / {monster.hpvalue:n0}";
                    animator_monster.SetTrigger("tHit");

                    yield return new WaitForSeconds(0.1f);
                }
            }
        }
        else if (data.battle.isAttack)
        {
            if (!data.battle.isDodge)
            {
                lab_log_result.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_AttackSuccess"), monster.name);
                lab_log_damage.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_AttackDamage"), data.battle.damage, data.battle.dice);

                ta_text_monster.ResetToBeginning();
                ta_text_monster.from = 1;
                ta_text_monster.to = 0;
                ta_text_monster.PlayForward();

                tp_text_monster.ResetToBeginning();
                tp_text_monster.from = new Vector3(70, 120, 0);
                tp_text_monster.to = new Vector3(70, 160, 0);
                tp_text_monster.PlayForward();


                GameObject.Instantiate(fx_attack, new Vector3(0f, 0f, 0f), Quaternion.identity);

                // A roll of 6 is treated as a critical hit, with a larger number popup, the
                // critical sound and the critical effect.
                if (data.battle.dice == 6)
                {
                    Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_battle_attack_critical);
                    ts_text_monster.ResetToBeginning();
                    ts_text_monster.from = new Vector3(2, 2, 1);
                    ts_text_monster.to = new Vector3(1.3f, 1.3f, 1);
                    ts_text_monster.PlayForward();

                    GameObject.Instantiate(fx_critical, new Vector3(0f, 0f, 0f), Quaternion.identity);
                }
                else
                {
                    Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_battle_attack);

                    ts_text_monster.ResetToBeginning();
                    ts_text_monster.from = new Vector3(1.2f, 1.2f, 1);
                    ts_text_monster.to = new Vector3(0.8f, 0.8f, 1);
                    ts_text_monster.PlayForward();
                }

                lab_text_monster.text = $"-{data.battle.damage.ToString("n0")}";

                animator_monster.enabled = true;
                animator_monster.SetTrigger("tHit");
            }
            else
            {
                lab_log_result.text = Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_AttackMiss");
                lab_log_damage.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_AttackDamage_Miss"), data.battle.damage);

                Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_battle_miss);

                lab_text_monster.text = "Miss";

                ta_text_monster.ResetToBeginning();
                ta_text_monster.from = 1;
                ta_text_monster.to = 0;
                ta_text_monster.PlayForward();

                tp_text_monster.ResetToBeginning();
                tp_text_monster.from = new Vector3(70, 120, 0);
                tp_text_monster.to = new Vector3(70, 150, 0);
                tp_text_monster.PlayForward();

                ts_text_monster.ResetToBeginning();
                ts_text_monster.from = new Vector3(1, 1, 1);
                ts_text_monster.to = new Vector3(0.8f, 0.8f, 1);
                ts_text_monster.PlayForward();

                animator_monster.enabled = true;
                animator_monster.SetTrigger("tMiss");
            }
        }
        else
        {
            // isAttack being false means the monster struck back. isDodge then tells a hit on the
            // player from a dodge.
            if (!data.battle.isDodge)
            {
                lab_log_result.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_CounterAttack"), monster.name);
                lab_log_damage.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_CounterDamage"), data.battle.damage);

                Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_battle_counteratack);
                lab_text_player.color = negativeColor;
                lab_text_player.text = $"-{data.battle.damage.ToString("n0")}";

                ta_text_player.ResetToBeginning();
                ta_text_player.from = 1;
                ta_text_player.to = 0;
                ta_text_player.PlayForward();

                tp_text_player.ResetToBeginning();
                tp_text_player.from = new Vector3(0, 25, 0);
                tp_text_player.to = new Vector3(0, 65, 0);
                tp_text_player.PlayForward();

                ts_text_player.ResetToBeginning();
                ts_text_player.from = new Vector3(1.2f, 1.2f, 1);
                ts_text_player.to = new Vector3(1, 1, 1);
                ts_text_player.PlayForward();

                // Flashes the blood overlay from 0.3 alpha down to 0 only when the counter lands.
                ta_blood.ResetToBeginning();
                ta_blood.from = 0.3f;
                ta_blood.to = 0;
                ta_blood.PlayForward();
            }
            else
            {
                lab_log_result.text = Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_Dodge");
                lab_log_damage.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_CounterDamage"), data.battle.damage);

                Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_battle_dodge);

                lab_text_player.color = positiveColor;
                lab_text_player.text = "Dodge";

                ta_text_player.ResetToBeginning();
                ta_text_player.from = 1;
                ta_text_player.to = 0;
                ta_text_player.PlayForward();

                tp_text_player.ResetToBeginning();
                tp_text_player.from = new Vector3(0, 25, 0);
                tp_text_player.to = new Vector3(0, 65, 0);
                tp_text_player.PlayForward();

                ts_text_player.ResetToBeginning();
                ts_text_player.from = new Vector3(1.2f, 1.2f, 1);
                ts_text_player.to = new Vector3(1, 1, 1);
                ts_text_player.PlayForward();
            }
        }

        // The server HP is final here. It replaces whatever the skill or multi-hit animation left
        // on the bars and becomes the new baseline.
        pb_monster.value = (float)((double)data.battle.monsterHp / (double)monster.hpvalue);
        lab_monster_hp.text = $"{data.battle.monsterHp.ToString("n0")} / {monster.hpvalue.ToString("n0")}";
        prev_monsterHp = data.battle.monsterHp;

        pb_player.value = (float)((double)data.battle.playerHp / (double)curAdv.maxStack);
        lab_player_hp.text = $"{data.battle.playerHp.ToString("n0")} / {curAdv.maxStack.ToString("n0")}";

        // True whenever a skill result object exists, even if its id is 0. SlayMonster then skips
        // writing the damage line.
        bool isSkill = (data.generalSkillResult == null) ? false : true;

        // RESULT_LOSE shows the death text and sends the next request after one second. BOSS and
        // BATTLE_SKILL play the kill, with BATTLE_SKILL taking the boss path of SlayMonster. Every
        // other state, including RESULT_LOSE_EXIT, reopens rolling.
        if (nextState == (int)ADVENTURE_STATE.RESULT_LOSE)
        {
            lab_log_result.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_Die"), monster.name);

            yield return new WaitForSeconds(1f);

            Request_Roll(0);
        }
        else if (nextState == (int)ADVENTURE_STATE.BATTLE_BOSS)
        {
            StartCoroutine(SlayMonster(data, false, isSkill));
        }
        else if(nextState == (int)ADVENTURE_STATE.BATTLE_SKILL)
        {
            StartCoroutine(SlayMonster(data, true, isSkill));
        }
        else
        {
            lab_log_roll.text = Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_TouchRoll");
            spr_dice.alpha = 1;
            canRoll = true;
        }

        // The monster animator stays on for one second after the kill or roll handoff so the hit
        // or miss clip can finish, and is then switched off.
        yield return new WaitForSeconds(1f);

        animator_monster.enabled = false;
    }

    /// <summary>
    /// Shows a kill: dice and kill text, a death mark, a gender-based death sound, fades of the
    /// monster and death mark, and the drop item. It adds one to the item's tally in
    /// curAdv.result.items, fades the group out, then asks for the next step on its own.
    /// </summary>
    private IEnumerator SlayMonster(AdventureResult data, bool isBoss, bool isSkill = false)
    {
        yield return new WaitForSeconds(0.5f);

        adv_battle_monsterTable.Row monster = Singleton<CSVDataManager>.instance.GetAdvBattleMonsterInfo(data.battle.monster);

        lab_log_dice.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_DiceNumber"), data.battle.dice);
        lab_log_result.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_SlayMonster"), monster.name);

        if (isSkill == false)
        {
            lab_log_damage.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_AttackDamage"), data.battle.damage, data.battle.dice);
        }

        lab_log_roll.text = string.Empty;
        spr_dice.alpha = 0.3f;

        if (isBoss)
        {
            spr_deathmark_monsters[0].alpha = 1;

            if (monster.gender == 0)
            {
                Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_battle_die_boss_male);
            }
            else
            {
                Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_battle_die_boss_female);
            }
        }
        else
        {
            // The index is read before it goes down. With a count of 2, the first kill marks slot
            // 2 and the next marks slot 1, leaving slot 0 to the boss branch.
            spr_deathmark_monsters[cur_monster--].alpha = 1;

            if (monster.gender == 0)
            {
                Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_battle_die_monster_male);
            }
            else
            {
                Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_battle_die_monster_female);
            }
        }

        pb_monster.value = (float)((double)data.battle.monsterHp / (double)monster.hpvalue);
        lab_monster_hp.text = $"{data.battle.monsterHp.ToString("n0")} / {monster.hpvalue.ToString("n0")}";

        ta_monster.from = 1;
        ta_monster.to = 0;
        ta_monster.ResetToBeginning();
        ta_monster.PlayForward();

        ta_deathmark.ResetToBeginning();
        ta_deathmark.from = 1;
        ta_deathmark.to = 0;
        ta_deathmark.PlayForward();

        ts_deathmark.ResetToBeginning();
        ts_deathmark.from = new Vector3(3, 3, 1);
        ts_deathmark.to = new Vector3(1, 1, 1);
        ts_deathmark.PlayForward();

        // Keeps a per-item drop count. An item not yet present starts at 1, and each later drop of
        // it adds 1.
        if (curAdv.result.items.ContainsKey(data.battle.resultItem) == true)
        {
            curAdv.result.items[data.battle.resultItem] += 1;
        }
        else
        {
            curAdv.result.items.Add(data.battle.resultItem, 1);
        }

        drop_item.Drop(data.battle.resultItem);

        
        yield return new WaitForSeconds(1.5f);

        ta_monster_group.from = 1;
        ta_monster_group.to = 0;
        ta_monster_group.ResetToBeginning();
        ta_monster_group.PlayForward();

        yield return new WaitForSeconds(1);

        Request_Roll(0);
    }

    /// <summary>
    /// Hides the skill controller and opens the reward panel. A reward item missing from the table
    /// shows an error dialog and hides the screen. Otherwise it deals the three cards and waits for
    /// a pick, which it sends as the roll selection.
    /// </summary>
    private IEnumerator ShowRewardList(AdventureResult data)
    {
        advMng.advSkillController.Hide();

        widget_reward.alpha = 1;

        yield return new WaitForSeconds(0.2f);

        itemTable.Row reward = Singleton<CSVDataManager>.instance.GetItemInfo(data.battle.resultItem);

        if (reward == null)
        {
            DialogueParameter parameter = new DialogueParameter();
            parameter.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            parameter.spriteName = "icon_negative";
            parameter.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NetworkProcError");
            PopUpDialogue.instance.AddDialogueParameter(parameter);

            this.Hide();
            yield break;
        }

        spr_reward_item.spriteName = reward.icon;
        lab_reward_name.text = reward.name;
        lab_reward_result.text = string.Empty;

        yield return 0;


        // Lights every aura when the result is a jackpot. ShowRewardResult later rearranges them
        // by the chosen card.
        for (int i = 0; i < jackpot_auras.Length; i++)
        {
            jackpot_auras[i].SetActive(data.battle.isJackpot);
        }

        ta_reward_root.ResetToBeginning();
        ta_reward_root.from = 0;
        ta_reward_root.to = 1;
        ta_reward_root.PlayForward();

        for (int i = 0; i < tp_reward_selects.Length; i++)
        {
            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_drag_pop);

            tp_reward_selects[i].ResetToBeginning();
            tp_reward_selects[i].from = starting_point;
            // Spaces the cards 180 apart: i = 0, 1, 2 land at x -180, 0 and 180, all at y -145,
            // dealt 0.3 s apart.
            tp_reward_selects[i].to = new Vector3((-180) + (180 * i), -145, 0);
            tp_reward_selects[i].PlayForward();

            yield return new WaitForSeconds(0.3f);
        }

        ta_reward_message.ResetToBeginning();
        ta_reward_message.from = 0;
        ta_reward_message.to = 1;
        ta_reward_message.PlayForward();

        yield return new WaitForSeconds(0.3f);

        // The selection taps are gated by canRoll, so they count only from this point.
        canRoll = true;

        // Polled each frame until OnClick_SelectReward sets bSelect.
        yield return new WaitUntil(() =>
        {
            bool already_selected = true;
            return bSelect == already_selected;
        });

        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_hero_tier_up);

        Request_Roll(select_reward);
    }

    /// <summary>
    /// Plays the reveal for the chosen card. A selection of 0 or less, or a missing item row, sends
    /// a plain request and hides the screen instead. Otherwise it waits for a press, clears the
    /// panel and asks for the next step.
    /// </summary>
    private IEnumerator ShowRewardResult(AdventureResult data)
    {

        if (data.battle.isJackpot)
        {
            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_battle_attack_critical);
            QualalinGraphics.instance.ShowJackpotEffect();
        }
        else
        {
            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_battle_attack_critical);
        }

        if (select_reward <= 0)
        {
            Request_Roll(0);
            Hide();
            yield break;
        }

        // Swaps the auras by outcome. With card 2 chosen, a jackpot lights only index 1, and no
        // jackpot lights indices 0 and 2.
        for (int i = 0; i < jackpot_auras.Length; i++)
        {
            if (((select_reward - 1) == i))
            {
                jackpot_auras[i].SetActive(data.battle.isJackpot);
            }
            else
            {
                jackpot_auras[i].SetActive(!data.battle.isJackpot);
            }
        }

        GameObject.Instantiate(fx_jackpot, lab_reward_counts[select_reward - 1].transform.position, Quaternion.identity);

        // Wraps the final count in NGUI color tags on the chosen card's label.
        lab_reward_counts[select_reward - 1].text = $"[4CD2FFFF]{data.battle.finalItemCnt.ToString("n0")}[-]";

        itemTable.Row reward = Singleton<CSVDataManager>.instance.GetItemInfo(data.battle.resultItem);

        if (reward == null)
        {
            Request_Roll(0);
            Hide();
            yield break;
        }

        lab_reward_result.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Adv_Battle_Reward_Result"), reward.name, data.battle.finalItemCnt.ToString("n0"));

        yield return new WaitForSeconds(0.5f);

        // Holds the result on screen until a primary mouse button or touch press anywhere.
        yield return new WaitUntil(() =>
        {
            return Input.GetMouseButtonDown(0);
        });

        for (int i = 0; i < jackpot_auras.Length; i++)
        {
            jackpot_auras[i].SetActive(false);
        }

        widget_reward.alpha = 0;

        Request_Roll(0);
    }
}
