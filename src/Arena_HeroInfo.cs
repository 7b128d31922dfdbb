/*
 * Shows one hero in an arena battle, with its HP and its status-effect visuals. SetInit builds the
 * hero's part images from CSV hero data, fills HP, hides the effect animation and clears old
 * icons. Adjust_HP then moves HP and the HP bar, and at zero grays the hero out and asks the
 * linked Arena_Character to play its frame-out. StatusEffect looks up a status row by id, plays a
 * two-second sprite animation and adds a named icon, or removes that icon. SetInit must run first,
 * because the other calls use the max HP and the character it stores.
 */
using UnityEngine;
using TheLogData;
using System.Collections;

public class Arena_HeroInfo : MonoBehaviour
{
    public int id = -1;

    public Character herocharacter;
    public UISpriteAnimation spranimation;
    public UITable table_effecticon;
    public UIProgressBar progress_hp;

    private int maxhp;
    private int curhp;

    private Arena_Character heroarenacharacter;

    private Coroutine coroutine_effectani;
    public UIAtlas atlas_effecicon;



    // -------------------------------------------------------------------
    public float GetCurrentHP_Percent()
    {
        // Both operands are cast to float, so 30 of 120 gives 0.25 rather than integer 0. If maxhp
        // is 0, the result is NaN or infinity.
        return (float)curhp / (float)maxhp;
    }
    public int GetCurrentHP_Value()
    {
        return curhp;
    }

    /// <summary>
    /// Each part sprite name is the hero's img value plus a fixed suffix, such as img + "_head".
    /// </summary>
    public void SetInit(int heroid, int charid, int maxhp, Arena_Character character)
    {
        id = heroid;

        this.maxhp = maxhp;
        curhp = maxhp;

        heroarenacharacter = character;

        var herodata = Singleton<CSVDataManager>.instance.GetHero(charid);
        System.Collections.Generic.Dictionary<Character_Parts, string> dic_imagepartinfo = new System.Collections.Generic.Dictionary<Character_Parts, string>();
        dic_imagepartinfo.Add(Character_Parts.Parts_Head, herodata.img + "_head");
        dic_imagepartinfo.Add(Character_Parts.Parts_HeadBack, herodata.img + "_head_back");
        dic_imagepartinfo.Add(Character_Parts.Parts_Mid, herodata.img + "_top");
        dic_imagepartinfo.Add(Character_Parts.Parts_Bottom, herodata.img + "_bot");
        dic_imagepartinfo.Add(Character_Parts.Parts_ETC, herodata.img + "_etc");
        herocharacter.SetCharacterImage(dic_imagepartinfo, 0, 0);

        herocharacter.SetGrayScale(false);

        spranimation.gameObject.SetActive(false);

        progress_hp.Set(GetCurrentHP_Value(), true);

        ClearEffectIcon();
    }

    /// <summary>
    /// Negative values deal damage and positive values heal. Returns false only when HP falls to
    /// zero or below.
    /// </summary>
    public bool Adjust_HP(int value)
    {
        curhp += value;

        if (curhp <= 0)
        {
            curhp = 0;
            herocharacter.SetGrayScale(true);

            progress_hp.Set(GetCurrentHP_Percent(), true);

            heroarenacharacter.PlayFrameOut();

            return false;
        }
        else
        {
            progress_hp.Set(GetCurrentHP_Percent(), true);

            return true;
        }
    }

    public void StatusEffect(bool active, int statuseffectid)
    {
        arena_battledescriptiontable.Row tblrow = Singleton<CSVDataManager>.instance.GetArenaBattleRow(statuseffectid, arena_battledescriptiontable.Flag_Type.status, arena_battledescriptiontable.Flag_BasicType.attack);
        // An id with no matching status row changes nothing.
        if (tblrow == null)
            return;

        if (active)
        {
            if (tblrow.effectname != string.Empty)
            {
                // The running animation is stopped first, so that its pending deactivation cannot
                // hide the new one early.
                if (coroutine_effectani != null)
                {
                    StopCoroutine(coroutine_effectani);
                    coroutine_effectani = null;
                }
                coroutine_effectani = StartCoroutine(EffectAnimationPlay(tblrow.effectname));
            }
            EffectIcon(active, tblrow.iconname);
        }
        else
        {
            EffectIcon(active, tblrow.iconname);
        }
    }
    IEnumerator EffectAnimationPlay(string name)
    {
        spranimation.gameObject.SetActive(true);
        spranimation.namePrefix = name;
        spranimation.ResetToBeginning();

        yield return new WaitForSeconds(2f);

        spranimation.gameObject.SetActive(false);

        // The field is cleared, so StatusEffect does not stop a coroutine that has already
        // finished.
        coroutine_effectani = null;
    }

    void EffectIcon(bool active, string iconname)
    {
        if (active)
        {
            // The GameObject is named after the icon, so that removal can find it by that name.
            // Activating the same effect twice adds two icons, and each removal destroys only the
            // first match.
            GameObject tmpname = new GameObject(iconname);
            tmpname.transform.parent = table_effecticon.transform;
            tmpname.transform.localScale = new Vector3(1, 1, 1);
            tmpname.transform.localPosition = new Vector3(1, 1, 1);
            UISprite tmpsprite = tmpname.AddComponent<UISprite>();
            tmpsprite.atlas = atlas_effecicon;
            tmpsprite.spriteName = iconname;
            tmpsprite.MakePixelPerfect();
            // The UITable is told to re-lay its children on its next update.
            table_effecticon.repositionNow = true;
        }
        else
        {
            foreach (Transform child in table_effecticon.transform)
            {
                if (child.name == iconname)
                {
                    Destroy(child.gameObject);
                    break;
                }
            }
            table_effecticon.repositionNow = true;
        }
    }

    void ClearEffectIcon()
    {
        foreach (Transform child in table_effecticon.transform)
        {
            // Destroy takes effect at the end of the frame, so the children are still there while
            // the loop runs.
            Destroy(child.gameObject);
        }
    }

}
