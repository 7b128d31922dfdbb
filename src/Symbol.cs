/*
 * Shows a symbol as two NGUI sprites, a foreground over a background, looked up by id in CSV data;
 * bgInfo and fgInfo lazily fetch the rows for the user's own symbol ids.
 */
using UnityEngine;


public class Symbol : MonoBehaviour {
	public UISprite spr_bg;
	public UISprite spr_fg;		

	private symbolTable.Row _bgInfo;
	public symbolTable.Row bgInfo
	{
		get {
			if (_bgInfo == null) _bgInfo = Singleton<CSVDataManager>.instance.GetSymbolInfo(Singleton<TheLog_DataManager>.instance.Data_UserInfo.symbol_bg_id.Value);
			if (_bgInfo == null) return null;
			return _bgInfo;
		}
	}

	private symbolTable.Row _fgInfo;
	public symbolTable.Row fgInfo
	{
		get {
			if (_fgInfo == null) _fgInfo = Singleton<CSVDataManager>.instance.GetSymbolInfo(Singleton<TheLog_DataManager>.instance.Data_UserInfo.symbol_fg_id.Value);
			if (_fgInfo == null) return null;			
			return _fgInfo;
		}
	}
	
	
	public void SetSymbol(int fg, int bg)
	{
		// An id of 0 falls back to a fixed default, 19 for the foreground and 1 for the
		// background; an exception from either lookup is swallowed, stopping the update at that
		// point.
		fg = (fg == 0) ? 19 : fg;
		bg = (bg == 0) ? 1 : bg;

		try {
			spr_fg.spriteName = Singleton<CSVDataManager>.instance.GetSymbolInfo(fg).iconname; 
			spr_bg.spriteName = Singleton<CSVDataManager>.instance.GetSymbolInfo(bg).iconname;
		}catch {
		}
	}
}
