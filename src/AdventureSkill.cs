/*
 * One skill button in the adventure skill bar. Map binds a server skill status and its table row,
 * sets the icon and tier edge, and picks the button state from the remaining count and the active
 * flag. A press starts CalculatePressedTime. Holding for 0.65 seconds sends a use request through
 * the controller, while releasing sooner opens the tooltip. ApplySkill and
 * ChangeSkillStatus_Active change the stored status and call Map again, which refreshes the
 * visuals.
 */
using UnityEngine;
using System.Collections;

public class AdventureSkill : MonoBehaviour {

    public UISprite spr_skill;
    public TierEdge tier_edge;
    public ParticleSystem useFx;
    public RectangleTrailer rectangleTrailer;
    
    /// <summary>
    /// Position of this button in the controller's list, sent with use requests; -1 when empty.
    /// </summary>
    private int curIndex = -1;

    public skillTable.Row curData;

    private AdventureManager advMng;

    private Coroutine onPressCoroutine;
    private float onPressTime;
    private bool onRelease;

    public enum ButtonState
    {
        Enable,
        Active,
        Disable,
    }
    private ButtonState curBtnState = ButtonState.Disable;

    public Log_ProtoBuf_Data.SkillStatus curSkillStatus;

    /// <summary>
    /// The setter also updates the visuals. Enable shows full opacity without the trailer, Active
    /// adds the trailer, and Disable turns off trailer and edge and fades the icon to alpha 60/255.
    /// </summary>
    public ButtonState CurBtnState
    {
        get {
            return curBtnState;
        }
        set
        {
            curBtnState = value;
            switch(curBtnState)
            {
                case ButtonState.Enable:
                    rectangleTrailer.Disable();
                    spr_skill.color = new Color32(255,255,255,255);
                    break;
                case ButtonState.Active:
                    // 적조된다
                    rectangleTrailer.Enable();
                    spr_skill.color = new Color32(255,255,255,255);
                    break;
                case ButtonState.Disable:
                    rectangleTrailer.Disable();
                    tier_edge.DisableEdge();
                    spr_skill.color = new Color32(255,255,255,60);
                    break;
                default:
                    break;
            }
        }
    }

    private void OnPress(bool isPressed)
    {
        // Presses are ignored on an empty button or one whose skill id was not found.
        if (curData == null)
            return;

        if(isPressed)
        {
            // A new press restarts the timer, so only one coroutine counts at a time.
            if (onPressCoroutine != null)
            {
                StopCoroutine(onPressCoroutine);
                onPressCoroutine = null;
            }

            onRelease = false;
            onPressTime = 0.0f;
            
            onPressCoroutine = StartCoroutine(CalculatePressedTime());
        }
        else
        {
            // The coroutine reads the release flag on its next frame. Zeroing the time keeps it
            // from reaching the hold threshold after release.
            onRelease = true;
            onPressTime = 0;
        }
    }

    IEnumerator CalculatePressedTime()
    {
        while (true)
        {
            onPressTime += Time.deltaTime;
            // Hold threshold. If canRoll is false when it is reached, the coroutine ends and no
            // tooltip follows.
            if (onPressTime >= 0.65f)
            {
                // 전투중일 떄 패시브가 아닌 스킬은 발동불가
				if (advMng.advGames[(int)advMng.curDungeon-1].canRoll == false) yield break;

                // A StatusUpgrade skill that is already Active is sent as a manual use (command
                // 1001). Other skills fire only from Enable. In Disable the loop keeps waiting, so
                // release still opens the tooltip.
                if (curData.type == (int)UserSkillData.Type.StatusUpgrade && CurBtnState == ButtonState.Active )
                {
                    useFx.Play();
                    onPressTime = 0;
                    Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_skill_activate);
                    advMng.advSkillController.RequestUseSkill(curIndex, true);
                    advMng.advSkillController.toopTip.Close();
                    yield break;
                }
                else if (CurBtnState == ButtonState.Enable)
                {
                    useFx.Play();
                    onPressTime = 0;
                    Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_skill_activate);
                    advMng.advSkillController.RequestUseSkill(curIndex);
                    advMng.advSkillController.toopTip.Close();
                    yield break;
                }
            }
            
            if (onRelease)
            {
                onRelease = false;
                ShowToolTip(curData.id);
                yield break;
            }
            yield return 0;
        }
    }

    public void ShowToolTip(int id)
    {
        // The tooltip shows the stored remaining count.
        advMng.advSkillController.toopTip.Open(id, curSkillStatus.remain);
    }

    public void Map(AdventureManager mng, Log_ProtoBuf_Data.SkillStatus skillstatus, int idx)
    {
        advMng = mng;
        curSkillStatus = skillstatus;
        curIndex = idx;
        
        curData = Singleton<CSVDataManager>.instance.GetSkillInfo(skillstatus.id);
        // On an unknown id, Map returns before updating icon, edge or state, and presses on the
        // button are ignored.
        if (curData == null){
            Debug.Log("[AdventureSkill.cs] : invalid skill id");
            return;
        }
        
        spr_skill.spriteName = curData.icon;
        tier_edge.SetTierEdge(curData.tier);
        
        onPressTime = 0;
        onRelease = false;
        onPressCoroutine = null;

        CheckBtnState();
    }
    
    public void Empty()
    {
        // Resets the icon, stops any press timer and clears the data, so OnPress ignores the
        // button.
        spr_skill.spriteName = "icon_skill0";
        tier_edge.DisableEdge();
        if (onPressCoroutine != null)
        {
            StopCoroutine(onPressCoroutine);
            onPressCoroutine = null;
        }
        curData = null;
        curIndex = -1;
    }

    private void CheckBtnState()
    {
        // A remaining count of zero or less disables the button even if the skill is marked
        // active.
        if( curSkillStatus.remain <= 0 ){
            CurBtnState = ButtonState.Disable;
        }
        else
        {
            if( curSkillStatus.isActive ) {
                CurBtnState = ButtonState.Active;
            }
            else {
                CurBtnState = ButtonState.Enable;
            }
        }
    }
    
    public void ChangeSkillStatus_Active(bool bActive)
    {
        curSkillStatus.isActive = bActive;
        Map(advMng, curSkillStatus, curIndex);
    }

    public void ApplySkill()    
    {
        // Map reapplies the state. For example, remain 1 drops to 0 and the button becomes
        // Disable.
        curSkillStatus.remain--;
        Map(advMng, curSkillStatus, curIndex);
    }
}
