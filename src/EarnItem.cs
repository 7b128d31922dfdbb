/*
 * Fills one reward slot's icon, name label and tier edge, and flips it into view. The constructor
 * must run first: it adds a TweenRotation to the target and finds the Earn, Label_Name and
 * TierEdge descendants, each of which must exist. A Setting method then picks the atlas and
 * content, and Open or Hide shows or hides the slot.
 */
using UnityEngine;

public class EarnItem
{
    private TweenRotation tweenRotation;
    private UIWidget widget;
    private UISprite spr_EarnIcon;
    private UILabel lbl_Name;
    private TierEdge tierEdge;
    private UIAtlas atlas_Item;
    private UIAtlas atlas_Artifact;

    public EarnItem(GameObject target, UIAtlas item, UIAtlas artifact)
    {
        atlas_Item = item;
        atlas_Artifact = artifact;

        tweenRotation = target.AddComponent<TweenRotation>();
        widget = target.GetComponent<UIWidget>();

        Transform targetTrans = FindChildObjectName(target.transform, "Earn");
        this.spr_EarnIcon = targetTrans.GetComponent<UISprite>();

        targetTrans = FindChildObjectName(target.transform, "Label_Name");
        this.lbl_Name = targetTrans.GetComponent<UILabel>();

        targetTrans = FindChildObjectName(target.transform, "TierEdge");
        this.tierEdge = targetTrans.GetComponent<TierEdge>();
    }

    /// <summary>
    /// Searches all descendants depth-first, looking inside a node's children before comparing its
    /// own name, so a deeper match wins over a shallower one with the same name; returns null when
    /// nothing matches.
    /// </summary>
    Transform FindChildObjectName(Transform target, string name)
    {
        foreach (Transform tr in target)
        {
            if (tr.transform.childCount > 0)
            {
                Transform child = FindChildObjectName(tr, name);
                if (child != null)
                {
                    return child;
                }
            }

            if (tr.name == name)
                return tr;
        }
        return null;
    }

    public void SettingItem(itemTable.Row data)
    {
        spr_EarnIcon.atlas = atlas_Item;
        spr_EarnIcon.spriteName = data.icon;
        lbl_Name.text = data.name;
        tierEdge.gameObject.SetActive(true);
        tierEdge.SetTierEdge(data.tier);
    }

    public void SettingArtifact(artifactTable.Row data, int grade)
    {
        spr_EarnIcon.atlas = atlas_Artifact;
        spr_EarnIcon.spriteName = data.icon;

        // Integer division picks a colour tier: grade 45 gives 45/20+1 = 3, grade 100 gives 6 and
        // is clamped to 5, and any grade below 20 gives 1.
        int colorIndex = Mathf.Clamp(grade / 20 + 1, 1, 5);
        // Only the bracketed grade takes the tier colour; the trailing [-] ends that colour tag.
        lbl_Name.text = string.Format("{0}{1}({2})[-]", data.name, QualalinLibrary.GetTierColorBBCode(colorIndex), grade);
        tierEdge.gameObject.SetActive(true);
        tierEdge.SetTierEdge(data.tier);
    }

    public void SettingGold(long amnt)
    {
        spr_EarnIcon.atlas = atlas_Item;
        spr_EarnIcon.spriteName = "icon_exchange_3";
        lbl_Name.text = string.Format("[FE8016FF]{0} {1}[-]", amnt.ToString("n0"), Singleton<LocalizeSystem>.instance.GetSystemText("Text_Gold"));
        tierEdge.gameObject.SetActive(true);
        tierEdge.SetTierEdge(6);
    }

    public void SettingBrokenArtifact()
    {
        spr_EarnIcon.atlas = atlas_Artifact;
        spr_EarnIcon.spriteName = "icon_artifact_break";
        lbl_Name.text = Singleton<LocalizeSystem>.instance.GetSystemText("ArtifactBreak");
        // A broken artifact has no tier edge, so it is hidden; every other Setting method turns it
        // back on.
        tierEdge.gameObject.SetActive(false);
    }

    public void Open(float delay, float duration)
    {
        tweenRotation.from = new Vector3(90f, 0f, 0f);
        tweenRotation.to = new Vector3(0f, 0f, 0f);
        tweenRotation.duration = duration;
        tweenRotation.delay = delay;
        tweenRotation.ResetToBeginning();
        // ResetToBeginning makes each Open replay the flip from 90 degrees, even after an earlier
        // run finished.
        tweenRotation.PlayForward();
        widget.alpha = 1f;
    }

    public void Hide()
    {
        widget.alpha = 0f;
    }
}
