/*
 * Lists a hero's skills and enhancement options in a scrolling panel. Setting opens the panel
 * itself, then fills it; a null hero or a missing option shows fixed placeholder text. The panel
 * attaches under the UI camera's parent and destroys itself on close.
 */
using UnityEngine;

public class Popup_HeroSkillOptionInfo : PopUpPanel
{
    public UIScrollView scrollview;
    public SkillInfoObject[] skillobjs;
    public OptionInfoObject[] optionobjs;

    public override void Open_Panel()
    {
        base.Open_Panel();
        transform.parent = UICamera.currentCamera.transform.parent;
        transform.localScale = new Vector3(1f, 1f, 1f);
        transform.localPosition = new Vector3(0f, 0f, 0f);
    }

    public override void Close_Panel(bool isEffect = true)
    {
        base.Close_Panel(isEffect);

        Destroy(gameObject);
    }

    public void OnClickClose()
    {
        Close_Panel(false);
    }

    /// <summary>
    /// Opens before filling the content, then resets the scroll view so it starts at the top with
    /// the final content size.
    /// </summary>
    public void Setting(TheLogData.Hero hero)
    {
        Open_Panel();
        if (hero == null)
        {
            foreach (SkillInfoObject obj in skillobjs)
            {
                obj.Blank("활성화된 스킬 없음", "스킬은 네임드 모험가에게 부여되는 능력입니다.");
            }
            foreach (OptionInfoObject obj in optionobjs)
            {
                obj.Blank("활성화된 옵션 없음", "옵션은 5티어 모험가의 30, 60, 99 강화 단계에 따라 활성화 됩니다.");
            }
        }
        else
        {
            // The first skill entry shows the hero's skill and the second is always given id 0.
            skillobjs[0].Setting(hero.skill.id.Value);
            skillobjs[1].Setting(0);
            
            // Option entries follow the hero's option list by index; entries beyond the list, or
            // all of them when it is null, show the placeholder.
            for (int i = 0; i < optionobjs.Length; i++)
            {
                if (hero.enhance_options == null || hero.enhance_options.Count <= i)
                {
                    optionobjs[i].Blank("활성화된 옵션 없음", "옵션은 5티어 모험가의 30, 60, 99 강화 단계에 따라 활성화 됩니다.");
                }
                else
                {
                    optionobjs[i].Setting(hero.enhance_options[i].id, hero.enhance_options[i].value);
                }
            }
        }

        scrollview.ResetPosition();
    }
}
