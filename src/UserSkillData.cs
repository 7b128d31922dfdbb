/// <summary>
/// Kinds of the skills a team uses in a dungeon, as the skill table's type column gives them.
/// </summary>
public class UserSkillData
{
	public enum Type
	{
		StatusUpgrade = 1,
	}
}
