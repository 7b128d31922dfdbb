/// <summary>
/// Timeline row that shows a symbol built from foreground and background values along with a
/// nickname and a date-time string. Blank clears both labels and hides the row.
/// </summary>
public class TLObj_WorldInfo : TimelineObject
{
	public Symbol symbol;

	public UILabel lbl_nickname;

	public UILabel lbl_datetime;

	public override void Blank()
	{
		base.Blank();
		this.lbl_nickname.text = string.Empty;
		this.lbl_datetime.text = string.Empty;
		Hide();
	}

	public void SetInfo(int fg, int bg, string nick, string datetime)
	{
		Show();
		this.symbol.SetSymbol(fg, bg);
		this.lbl_nickname.text = nick;
		this.lbl_datetime.text = datetime;
	}
}
