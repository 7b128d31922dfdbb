namespace TheLogData
{
	/// <summary>
	/// A world timeline post as JSON: who sent it (a character, an NPC or the player's symbol),
	/// under whose symbol, and what it says.
	/// </summary>
	public class WorldTimeLineJsonData
	{
		public class SymbolPair
		{
			public int bg;
			public int fg;
		}

		public class CharacterParts
		{
			public string head;
			public string headback;
			public string top;
			public string bottom;
			public string etc;
		}

		public SymbolPair mainsymbol = new SymbolPair();
		public SymbolPair symbol = new SymbolPair();
		public CharacterParts chracter = new CharacterParts();
		public string nickname;
		public string sender;
		public string npcimg;
		public string name;
		public string team;
		public string desc;
		public string tag;
		public string itemimg;
		public string infoimg;
		public string datetime;
	}
}
