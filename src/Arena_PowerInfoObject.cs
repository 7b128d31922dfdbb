/*
 * Holds a rank code, shows the matching "icon_rank_" sprite and maps the code to a score. The
 * score runs from 8 for "ss" down to 1 for "f", with 0 for any other string. GetRankString returns
 * the code exactly as it was set.
 */
using UnityEngine;

public class Arena_PowerInfoObject : MonoBehaviour
{
	public UISprite spr_rankmark;
	int levelScore=0;
	string str_rank = "f";
	
	public void Set(string value)
	{
		str_rank = value;
		spr_rankmark.spriteName = "icon_rank_"+value;
		// The comparisons are case sensitive, so "S" scores 0 even though the sprite name still
		// uses "S" as given.
		if(value=="ss")
		{
			levelScore = 8;
		}
		else if(value=="s")
		{
			levelScore = 7;
		}
		else if(value=="a")
		{
			levelScore = 6;
		}
		else if(value=="b")
		{
			levelScore = 5;
		}
		else if(value=="c")
		{
			levelScore = 4;
		}
		else if(value=="d")
		{
			levelScore = 3;
		}
		else if(value=="e")
		{
			levelScore = 2;
		}
		else if(value=="f")
		{
			levelScore = 1;
		}
		else
		{
			levelScore = 0;
		}
	}
	
	public int GetScore()
	{
		return levelScore;
	}
	
	public string GetRankString()
	{
		return str_rank;
	}
}
