/*
 * Displays one hero option: its icon, name, description filled with a value, and value range. The
 * panel attaches itself under the UI camera's parent and destroys itself when closed, so each
 * instance is used once.
 */
using UnityEngine;

public class PopUp_HeroOptionInfo : PopUpPanel
{
    public UISprite spr_icon;
    public UILabel lbl_name;
    public UILabel lbl_desc;
    public UILabel lbl_minmax;

    /// <summary>
    /// An unknown option id destroys the panel at once rather than showing it empty.
    /// </summary>
    public void Setting(int id, float optionvalue)
    {
        hero_optionTable.Row data = Singleton<CSVDataManager>.instance.GetHeroOption(id);
        if (data == null)
        {
            Destroy(gameObject);
            return;
        }

        spr_icon.spriteName = data.img;
        lbl_name.text = data.name;
        lbl_desc.text = string.Format(data.desc, optionvalue);
        lbl_minmax.text = string.Format(Singleton<CSVDataManager>.instance.GetSystemText("HeroOptionValueRange"), data.min_max);
    }

    public override void Open_Panel()
    {
        base.Open_Panel();
        // Moves the panel under the camera's parent and resets its scale and position so it sits
        // centred at its native size.
        transform.parent = UICamera.currentCamera.transform.parent;
        transform.localScale = new Vector3(1f, 1f, 1f);
        transform.localPosition = new Vector3(0f, 0f, 0f);
    }
    
    public override void Close_Panel(bool isEffect = true)
    {
        base.Close_Panel(isEffect);

        // Destroys the object after the base close, so a new instance is needed to show another
        // option.
        Destroy(gameObject);
    }

    public void OnClickClose()
    {
        Close_Panel(false);
    }
}
