/*
 * Shows a skill icon, chosen by skill id, with its tier edge, and opens the skill detail popup
 * when the icon's button is clicked. Awake caches the sprite and button and wires the click
 * handler. SetIconID looks up the skill row, falls back to a placeholder when it is missing, and
 * can hide the icon when the id is 0.
 */
using UnityEngine;

public class SkillIcon : MonoBehaviour
{
    private void Awake()
    {
        this.sprSkillIcon = base.gameObject.GetComponent<UISprite>();
        this.btn = base.gameObject.GetComponent<UIButton>();
        if (this.btn != null)
        {
            // The handler is bound by method name, so renaming OnClickButton breaks the click.
            EventDelegate.Add(this.btn.onClick, new EventDelegate(this, "OnClickButton"));
            this.btn.tweenTarget = null;
        }
    }

    private void Start()
    {
    }

    public void SetIconID(int id, bool isBtn = true, bool isHide = false)
    {
        this.id = id;
        skillTable.Row skillInfo = Singleton<CSVDataManager>.instance.GetSkillInfo(id);
        if (skillInfo == null)
        {
            // An unknown id shows the placeholder sprite and a blank tier edge.
            this.sprSkillIcon.spriteName = "icon_skill0";
            this.tierEdge.BlankEdge();
        }
        else
        {
            this.sprSkillIcon.spriteName = skillInfo.icon;
            this.tierEdge.SetTierEdge(skillInfo.tier);
        }
        // Without isHide the icon alpha is left as it was; with it, id 0 is made invisible and any
        // other id is shown fully opaque.
        if (isHide)
        {
            if (this.id != 0)
            {
                this.sprSkillIcon.alpha = 1f;
                if (base.transform.childCount > 0)
                {
                    if (this.sprBG == null)
                    {
                        // The background is taken from the first child and cached; if that child
                        // has no UISprite, the method returns with nothing else left to do.
                        this.sprBG = base.transform.GetChild(0).GetComponent<UISprite>();
                        if (this.sprBG == null)
                        {
                            return;
                        }
                    }
                    this.sprBG.color = Color.white;
                }
            }
            else
            {
                this.sprSkillIcon.alpha = 0f;
            }
        }
    }

    public void OnClickButton()
    {
        // Uses the id from the last SetIconID call.
        PopUpSkill.instance.ShowSkillDetailInfo(this.id);
    }

    private int id;

    private UISprite sprSkillIcon;

    private UISprite sprBG;

    public TierEdge tierEdge;

    private UIButton btn;
}
