/*
 * Shows a hero option as an icon sprite and name label, taken from the CSV option table by id.
 * When no row exists, it shows a lock icon and a localized text formatted with "+" and slotgrade.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroOptionIcon : MonoBehaviour
{
    public void Setting(int id)
    {
        hero_optionTable.Row heroOption = Singleton<CSVDataManager>.instance.GetHeroOption(id);
        if (heroOption == null)
        {
            this.Blank();
        }
        else
        {
            this.Setting(heroOption.img, heroOption.name);
        }
    }

    public void Setting(string img, string name)
    {
        if (this.spr_icon == null)
        {
            return;
        }
        // The button's normalSprite is changed as well, so the button does not swap back to the
        // old image when its state resets.
        this.spr_icon.spriteName = img;
        UIButton component = this.spr_icon.GetComponent<UIButton>();
        if (component != null)
        {
            component.normalSprite = img;
        }
        if (this.lbl_name != null)
        {
            this.lbl_name.text = name;
        }
    }

    public void Blank()
    {
        this.Setting("icon_lock 1", string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Text_HeroUpgrade_Skill"), "+" + this.slotgrade));
    }

    public UISprite spr_icon;

    public UILabel lbl_name;

    /// <summary>
    /// Number shown after "+" in the blank text, for example "+30" with the default.
    /// </summary>
    public int slotgrade = 30;
}
