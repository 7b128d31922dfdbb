/// <summary>
/// Shows the named cutscene sprite, or hides the object when the name is "0" or empty.
/// </summary>
public class TLObj_Cutscene : TimelineObject
{
	public UISprite spr_cutscene;

	public void SetCutscene(string imgname)
	{
		if (imgname != "0" && imgname != string.Empty)
		{
			Show();
			spr_cutscene.spriteName = imgname;
		}
		else
		{
			Hide();
		}
	}
}
