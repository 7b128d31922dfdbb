using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Filters a player's text through word_filtering: every occurrence of a row's before string, in
/// any letter case, becomes its after string. Longer words are replaced first, so a word is not
/// broken up by a shorter one it contains.
/// </summary>
public class WordFiltering : MonoBehaviour
{
	public void GenerateWord(string text, Action<string> callback)
	{
		string result = text ?? string.Empty;

		List<word_filteringTable.Row> words = Singleton<CSVDataManager>.instance.GetFilteringWordList();
		if (words != null)
		{
			List<word_filteringTable.Row> sorted = words.FindAll(x => x != null && !string.IsNullOrEmpty(x.before));
			sorted.Sort((a, b) => b.before.Length.CompareTo(a.before.Length));

			foreach (word_filteringTable.Row row in sorted)
			{
				string after = row.after ?? string.Empty;
				// An evaluator keeps '$' in the replacement literal.
				result = Regex.Replace(result, Regex.Escape(row.before), m => after, RegexOptions.IgnoreCase);
			}
		}

		if (callback != null)
		{
			callback(result);
		}
	}
}
