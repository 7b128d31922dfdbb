namespace TheLogData
{
	// A hero's attribute: server attr 1..3 is 0..2, and 4 is kept with 3.
	public enum Attribute_Type
	{
		Type_BP,
		Type_TP,
		Type_EP,
	}

	// The sprite parts a character is drawn from.
	public enum Character_Parts
	{
		Parts_Head,
		Parts_HeadBack,
		Parts_Mid,
		Parts_Bottom,
		Parts_ETC,
	}

	// A hero's experience curve; the names are the hero table's exp_type values.
	public enum Exp_Type
	{
		type_100,
		type_150,
		type_200,
		type_250,
		type_300,
	}

	// Kinds of team: server team types 1..3 are 0..2.
	public enum HeroTeam_Type
	{
		Type_None = -1,
		Type_Battle = 0,
		Type_Trade = 1,
		Type_Explore = 2,
		Type_Secretmission = 3,
		Type_ArenaPersonal = 4,
	}

	// Where a team is: in harbor (waiting, neither sailing out nor back), sailing out or sailing
	// back. The team list says Wait, the team's detail Harbor, for the same state.
	public enum TeamState
	{
		Wait,
		Harbor = Wait,
		Sail,
		Sailback,
	}
}
