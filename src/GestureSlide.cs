/*
 * Turns fast horizontal swipes into switching between the tab buttons of the currently selected
 * screen. SelectState picks one of four button arrays, caches each button's UIToggle and
 * subscribes OnSwipe to the global swipe-end event. OnSwipe filters out swipes during loading,
 * adventure mode, the tutorial, an open side menu or most popups, and during a 0.5-second
 * cooldown. ChangeToggle then clicks the neighbouring button of the active toggle.
 */
using System;
using UnityEngine;

public class GestureSlide : MonoBehaviour
{
    private SideMenuManager SideMenu
    {
        get
        {
            if (this.sidemenu == null)
            {
                this.sidemenu = UnityEngine.Object.FindObjectOfType<SideMenuManager>();
            }
            return this.sidemenu;
        }
    }

    private TimeLineManager TLMng
    {
        get
        {
            if (this.tlMng == null)
            {
                this.tlMng = UnityEngine.Object.FindObjectOfType<TimeLineManager>();
            }
            return this.tlMng;
        }
    }

    public void SelectState(GameProc.TAB tab)
    {
        // Unsubscribing first keeps repeated SelectState calls from adding OnSwipe to the event
        // more than once.
        this.DisableSlide();
        switch (tab)
        {
            case GameProc.TAB.TIMELINE:
                this.btns = this.timelineBtns;
                break;
            case GameProc.TAB.HERO:
                this.btns = this.heroBtns;
                break;
            case GameProc.TAB.TEAM:
                this.btns = this.teamBtns;
                break;
            case GameProc.TAB.SHOP:
                this.btns = this.shopBtns;
                break;
            default:
                // Any other tab clears both arrays, so swiping stays off and ThemeViewRelease will
                // not re-enable it.
                this.btns = null;
                this.toggles = null;
                break;
        }
        if (this.btns != null)
        {
            // toggles[i] lines up with btns[i]; ChangeToggle relies on the same index in both
            // arrays.
            this.toggles = new UIToggle[this.btns.Length];
            for (int i = 0; i < this.btns.Length; i++)
            {
                this.toggles[i] = this.btns[i].GetComponent<UIToggle>();
            }
            this.EnableSlide();
        }
    }

    public void EnableSlide()
    {
        IT_Gesture.onSwipeEndE += new IT_Gesture.SwipeEndHandler(this.OnSwipe);
    }

    public void DisableSlide()
    {
        IT_Gesture.onSwipeEndE -= new IT_Gesture.SwipeEndHandler(this.OnSwipe);
    }

    private void OnDestroy()
    {
        this.DisableSlide();
    }

    public void ThemeViewPress()
    {
        this.DisableSlide();
    }

    public void ThemeViewRelease()
    {
        // btns is non-null only after SelectState picked a known tab.
        if (this.btns != null)
        {
            this.EnableSlide();
        }
    }

    private void OnSwipe(SwipeInfo sw)
    {
        if (Singleton<LoadingPanel>.instance.waiting > 0)
        {
            return;
        }
        if (this.TLMng != null && this.TLMng.adventureManager.isAdv)
        {
            return;
        }
        if (Singleton<TutorialManager>.instance.isActive)
        {
            return;
        }
        // Ignores swipes within 0.5 s of the last accepted one, swipes slower than 1500, or any
        // swipe while the side menu is enabled.
        if (UnityEngine.Time.time - this.prevtime < 0.5f || (double)sw.speed < 1500.0 || (this.SideMenu != null && this.SideMenu.sideMenu.enabled))
        {
            return;
        }
        if (PopUpPanel.GetPopupCount() > 0)
        {
            // A single popup blocks swiping unless it carries a RecruitSelectView or
            // HeroSelectView; two or more popups always block it.
            if (PopUpPanel.GetPopupCount() == 1)
            {
                PopUpPanel popUpPanel = PopUpPanel.GetPopUpPanel(0);
                if (popUpPanel.GetComponent<RecruitSelectView>() == null && popUpPanel.GetComponent<HeroSelectView>() == null)
                {
                    return;
                }
            }
            else
            {
                return;
            }
        }
        // Angles in [45,135) and [225,315) are ignored; [135,225) steps to the next button, and
        // the remaining range (below 45 or from 315 up) steps to the previous one.
        if (sw.angle >= 45f && sw.angle < 135f)
        {
            return;
        }
        if (sw.angle >= 135f && sw.angle < 225f)
        {
            this.ChangeToggle(1);
        }
        else if (sw.angle >= 225f && sw.angle < 315f)
        {
            return;
        }
        else
        {
            this.ChangeToggle(-1);
        }
        // The cooldown restarts only when a step was attempted, even if ChangeToggle found no
        // neighbour.
        this.prevtime = UnityEngine.Time.time;
    }

    private void ChangeToggle(int direction)
    {
        if (this.btns == null)
        {
            return;
        }
        // Finds the first toggle that is on and moves by direction; for example, with toggle 2
        // active, direction -1 clicks button 1. Stepping past either end, or onto a null button,
        // does nothing.
        for (int i = 0; i < this.toggles.Length; i++)
        {
            if (this.toggles[i].value)
            {
                int num = i + direction;
                if (num < 0 || num >= this.btns.Length || this.btns[num] == null)
                {
                    break;
                }
                // The button's onClick handlers run before the toggle is set, so the screen change
                // happens first and the toggle state follows it.
                EventDelegate.Execute(this.btns[num].onClick);
                this.toggles[num].Set(true, true);
                break;
            }
        }
    }

    public UIButton[] timelineBtns;

    public UIButton[] heroBtns;

    public UIButton[] teamBtns;

    public UIButton[] shopBtns;

    private UIToggle[] toggles;

    private UIButton[] btns;

    private SideMenuManager sidemenu;

    private TimeLineManager tlMng;

    private float prevtime;

    public enum State
    {
        Timeline,
        Hero,
        Team,
        Shop
    }
}
