/*
 * Shows a hero option's icon, name, description and value range from CSV data, or a locked
 * placeholder when the id has no entry.
 */
using UnityEngine;

public class OptionInfoObject : MonoBehaviour
{
    public UISprite spr_icon;

    public UILabel lbl_name;



    public UILabel lbl_desc;

    public UILabel lbl_minmax;

    public void Setting(int id , float optionvalue)
    {
        var data = CSVDataManager.instance.GetHeroOption(id);
        if (data == null)
        {
            Blank("활성화된 옵션 없음", "옵션은 5티어 모험가의 30, 60, 99 강화 단계에 따라 활성화 됩니다.");
            return;
        }
        spr_icon.spriteName = data.img;
        lbl_name.text = data.name;
        // data.desc is a format string, and the option value fills its placeholder.
        lbl_desc.text = string.Format(data.desc, optionvalue);
        // The range line comes from a localized template filled with data.min_max.
        lbl_minmax.text = string.Format(CSVDataManager.instance.GetSystemText("HeroOptionValueRange"), data.min_max);
    }

    /// <summary>
    /// Shows the lock icon and texts fetched by localization key, and clears the range line.
    /// </summary>
    public void Blank(string name = "활성화된 옵션 없음", string desc = "옵션은 5티어 모험가의 30, 60, 99 강화 단계에 따라 활성화 됩니다.")
    {
        spr_icon.spriteName = "icon_lock 1";
        lbl_name.text = LocalizeSystem.instance.GetSystemText("Hero_Option_BlankName");
        lbl_desc.text = LocalizeSystem.instance.GetSystemText("Hero_Option_BlankDesc");
        lbl_minmax.text = string.Empty;
    }
}
