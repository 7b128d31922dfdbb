using UnityEngine;

/// <summary>
/// One skill row of the hero skill and option overview: icon, name and description.
/// </summary>
public class SkillInfoObject : MonoBehaviour
{
	public UISprite spr_icon;

	public TierEdge tierEdge;

	public UILabel lbl_name;

	public UILabel lbl_desc;

	/// <summary>
	/// An id with no skill row (unnamed heroes have skill 0) shows the empty placeholder instead.
	/// </summary>
	public void Setting(int skillId)
	{
		skillTable.Row data = Singleton<CSVDataManager>.instance.GetSkillInfo(skillId);
		if (data == null)
		{
			Blank("활성화된 스킬 없음", "스킬은 네임드 모험가에게 부여되는 능력입니다.");
			return;
		}
		spr_icon.spriteName = data.icon;
		tierEdge.SetTierEdge(data.tier);
		lbl_name.text = data.name;
		lbl_desc.text = data.description;
	}

	/// <summary>
	/// Shows the default skill icon with the caller's title and description.
	/// </summary>
	public void Blank(string title, string desc)
	{
		spr_icon.spriteName = "icon_skill0";
		tierEdge.BlankEdge();
		lbl_name.text = title;
		lbl_desc.text = desc;
	}
}
