/// <summary>
/// What a hero list is for, and so what tapping one of its heroes does: show the hero, pick it
/// for an upgrade, place it in a team, or place it in the arena team.
/// </summary>
public enum HeroItemType
{
	Hero,
	Upgrade,
	Team,
	Arena,
}
