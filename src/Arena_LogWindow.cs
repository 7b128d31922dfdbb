using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle log beside the arena field. While a battle plays only the newest lines are shown;
/// AllLog shows every line once it is over.
/// </summary>
public class Arena_LogWindow : MonoBehaviour
{
	public UILabel lbl_log;
	public UIScrollView scrollView;

	/// <summary>
	/// How many of the newest lines stay visible while the battle runs.
	/// </summary>
	public int visibleLines = 12;

	// System lines (narration, damage, effects) are drawn a little dimmer than the hero headers.
	const string systemColor = "[D2D2D2]";

	private List<string> lines = new List<string>();
	private string lastAttacker = string.Empty;
	private bool showAll;

	/// <summary>
	/// Adds one line of battle narration; a system line takes the system colour.
	/// </summary>
	public void Add(string text, bool system)
	{
		lines.Add(system ? systemColor + text + "[-]" : text);
		Refresh();
	}

	/// <summary>
	/// Adds the header of a hero's action. When the same hero acts again before anyone else (its
	/// attack then its skill, or two turns in a row), its lines stay under the first header.
	/// </summary>
	public void Add(string text, string attackerName)
	{
		if (attackerName == lastAttacker && lines.Count > 0)
			return;

		lastAttacker = attackerName;
		lines.Add(text);
		Refresh();
	}

	/// <summary>
	/// Shows the whole log from the first line, so the player can scroll back through the battle.
	/// </summary>
	public void AllLog()
	{
		showAll = true;
		Refresh();
		scrollView.ResetPosition();
	}

	public void Clear()
	{
		lines.Clear();
		lastAttacker = string.Empty;
		showAll = false;
		lbl_log.text = string.Empty;
	}

	private void Refresh()
	{
		int start = 0;
		if (!showAll && lines.Count > visibleLines)
		{
			start = lines.Count - visibleLines;
		}

		lbl_log.text = string.Join("\n", lines.GetRange(start, lines.Count - start).ToArray());
	}
}
