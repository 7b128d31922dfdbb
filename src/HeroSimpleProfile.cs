using UnityEngine;
using System.Collections.Generic;
using TheLogData;

/// <summary>
/// A small hero portrait for team and trade slots: the figure, the name and the tier marks. It
/// shows what it is handed and does not follow the hero's later changes.
/// </summary>
public class HeroSimpleProfile : MonoBehaviour
{
	public Character character;
	public UILabel lbl_name;
	public TierMark tierMark;

	/// <summary>
	/// The uid is the caller's key for the slot (a hero uid, a slot index, or -1 for heroes that
	/// are not the player's); the portrait itself only needs the looks.
	/// </summary>
	public void SetProfile(int uid, Dictionary<Character_Parts, string> parts, int tier, string name, int enhance = 0)
	{
		character.SetCharacterImage(parts, tier, enhance);
		lbl_name.text = name;
		tierMark.SetTierMark(tier);
	}

	public void BlankProfile()
	{
		character.ClearImage();
		lbl_name.text = string.Empty;
		tierMark.BlankTierMark();
	}
}
